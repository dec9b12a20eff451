/*
 * Checks, with a new Login for each test, how templates behave in the in-memory host: their
 * registered DataType across a save and after a changed type name, edits made through a
 * RowRecordInvoker, and handlers added to the shared schema. Find reads a template back through a
 * fresh session of the login, so it sees only what was saved. The hook test counts the events of
 * one add, one load and two edits. It then makes the row read-only, or lowers its rights, and
 * expects each setter to throw without changing the value.
 */
using System;
using System.Collections.Generic;
using Selrator.Enova.EmailTemplates;
using Soneta.Business;
using Xunit;
using Schema = Selrator.Enova.EmailTemplates.EmailTemplatesModule.EmailTemplateSchema;

namespace Tests
{
    public class ModuleTests
    {
        static EmailTemplate Find(Login login, string name) =>
            login.CreateSession(false, false).GetEmailTemplates().EmailTemplates.WgName[name];

        [Fact]
        public void DataTypeIsARegisteredTypeThatSurvivesSave()
        {
            Assert.Contains(typeof(Customer), EmailTemplateDataSourceProviderAttribute.Types);
            var login = new Login();
            TemplateStore.Add(login.CreateSession(false, false), "Typed", t => t.DataType = typeof(Customer));

            EmailTemplate found = Find(login, "Typed");
            Assert.Equal(typeof(Customer), found.DataType);
            new RowRecordInvoker<EmailTemplate>(found).Record(rec => rec.DataTypeName = "Gone.Type, Gone");
            Assert.Null(found.DataType);
        }

        [Fact]
        public void ChangeThroughRecordReadsBackAndIsSaved()
        {
            var login = new Login();
            Session session = login.CreateSession(false, false);
            EmailTemplate template = TemplateStore.Add(session, "Plain");

            Assert.Same(template, new RowRecordInvoker<EmailTemplate>(template).Record(rec => rec.Subject = "Changed"));
            Assert.Equal("Changed", template.Subject);
            session.Save();
            Assert.Equal("Changed", Find(login, "Plain").Subject);
        }

        [Fact]
        public void SchemaHooksTakeEffect()
        {
            // The schema is shared by the whole process: each handler keeps to this login's rows.
            var login = new Login();
            var events = new List<string>();
            bool readOnly = false;
            var rights = AccessRights.Full;
            Schema.AddOnAdded(row => { if (row.Session.Login == login) events.Add("added"); });
            Schema.AddOnLoaded(row => { if (row.Session.Login == login) events.Add("loaded"); });
            Schema.AddOnEditing(row => { if (row.Session.Login == login) events.Add("editing"); });
            // This handler upper-cases the name, so "offer" is stored as "OFFER" and must be found
            // under that name.
            Schema.AddNameBeforeEdit((EmailTemplatesModule.EmailTemplateRow row, ref string value) => { if (row.Session?.Login == login) value = value.ToUpper(); });
            Schema.AddOnCalcReadOnly((EmailTemplatesModule.EmailTemplateRow row, ref bool result) => { if (row.Session?.Login == login) result = readOnly; });
            Schema.AddOnCalcObjectRight((EmailTemplatesModule.EmailTemplateRow row, ref AccessRights result) => { if (row.Session?.Login == login) result = rights; });

            TemplateStore.Add(login.CreateSession(false, false), "offer");
            EmailTemplate found = Find(login, "OFFER");
            found.Subject = "first";
            found.Subject = "second";
            // Editing fires only on the first setter: GetEdit turns Unchanged into Modified once,
            // and the second set finds the row already Modified.
            Assert.Equal(new[] { "added", "loaded", "editing" }, events);

            readOnly = true;
            Assert.Throws<InvalidOperationException>(() => found.Subject = "third");
            (readOnly, rights) = (false, AccessRights.ReadOnly);
            // ReadOnly is below Full, so GetEdit refuses the setter even though readOnly is false
            // again.
            Assert.Throws<InvalidOperationException>(() => found.Subject = "third");
            Assert.Equal("second", found.Subject);
        }
    }
}
