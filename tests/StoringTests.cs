/*
 * Checks that a template stored through TemplateStore.Add is found by name, ID and Guid in a later
 * session of the same login, with its text fields intact. It also checks that the module refuses
 * mistakes. Each test opens sessions of a new Login, so the tests share nothing.
 */
using System;
using Selrator.Enova.EmailTemplates;
using Soneta.Business;
using Xunit;

namespace Tests
{
    public class StoringTests
    {
        [Fact]
        public void StoredTemplateIsFoundInALaterSession()
        {
            var login = new Login();
            EmailTemplate stored = TemplateStore.Add(login.CreateSession(false, false), "Invoice", t =>
            {
                t.Subject = "Invoice {Number}";
                t.To = "a@example.com";
                t.CC = "b@example.com";
                t.BCC = "c@example.com";
                t.Content = (MemoText)"Dear {Name}";
            });

            EmailTemplates templates = login.CreateSession(false, false).GetEmailTemplates().EmailTemplates;
            EmailTemplate found = templates.WgName["Invoice"];
            Assert.Equal(("Invoice {Number}", "a@example.com", "b@example.com", "c@example.com", "Dear {Name}"),
                (found.Subject, found.To, found.CC, found.BCC, (string)found.Content));
            // Both indexers return the very row object that WgName found in this session.
            Assert.Same(found, templates[stored.ID]);
            Assert.Same(found, templates[stored.Guid]);

            // Null clears a field.
            (found.To, found.Subject, found.CC, found.BCC) = (null, null, null, null);
            Assert.Equal(("", "", "", ""), (found.To, found.Subject, found.CC, found.BCC));
        }

        [Fact]
        public void MistakesAreRefused()
        {
            Session session = new Login().CreateSession(false, false);
            EmailTemplates templates = session.GetEmailTemplates().EmailTemplates;
            // A blank name is refused even on a row that is not in any table.
            Assert.Throws<RequiredException>(() => new EmailTemplate().Name = " ");

            using (ITransaction transaction = session.Logout(true))
            {
                templates.AddRow(new EmailTemplate());
                Assert.Throws<RequiredException>(() => transaction.Commit());
            }
            // The empty row's transaction was never committed, so disposing it took that row out
            // of the table before "Offer" is added.
            EmailTemplate first = TemplateStore.Add(session, "Offer");
            Assert.Same(first, templates.WgName["Offer"]);

            using (session.Logout(true))
            {
                var second = new EmailTemplate();
                templates.AddRow(second);
                // A second row may not take a name that another row of the table already has.
                Assert.Throws<InvalidOperationException>(() => second.Name = "Offer");
                // A 256-character subject is refused as too long.
                Assert.Throws<ValueToLongException>(() => first.Subject = new string('x', 256));
            }
        }
    }
}
