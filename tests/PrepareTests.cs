/*
 * Checks that preparing a template with a Customer fills the message's fields along the
 * placeholder paths and saves the message with its attachments. It also checks how the path
 * formatter treats paths that do or do not resolve. This assembly registers Customer as a data
 * type, and its ToString gives the text the test expects as CreatedBy.
 */
using System;
using System.Linq;
using PwC.Enova.Emails;
using Selrator.Enova.EmailTemplates;
using Soneta.Business;
using Xunit;

[assembly: EmailTemplateDataSourceProvider(typeof(Tests.Customer))]

namespace Tests
{
    public class Company
    {
        public string Name { get; set; }
    }

    public class Customer
    {
        public string Name { get; set; }
        public Company Company { get; set; }

        public override string ToString() => "customer " + Name;
    }

    public class PrepareTests
    {
        [Fact]
        public void PreparedMessageIsSavedWithItsAttachments()
        {
            var login = new Login();
            Session session = login.CreateSession(false, false);
            EmailTemplate template = TemplateStore.Add(session, "Welcome", t =>
            {
                t.Subject = "Hello {Name}";
                t.To = "{Name}@example.com";
                t.Content = (MemoText)"From {Company.Name}";
            });

            EmailMessages callerMessages = EmailsModule.GetInstance(session).EmailMessages;
            using (session.Logout(true))
                template.Prepare(new Customer { Name = "anna", Company = new Company { Name = "Nowak Ltd" } }, new[]
                {
                    Tuple.Create("a.txt", new byte[] { 1, 2 }),
                    Tuple.Create(" ", new byte[] { 3 }),
                    Tuple.Create("b.txt", (byte[])null),
                });
            // The caller's session, whose table was read before Prepare, holds no message; the
            // message is found only through a new session of the login.
            Assert.Empty(callerMessages.AsQuery<EmailMessage>());

            EmailsModule emails = EmailsModule.GetInstance(login.CreateSession(false, false));
            EmailMessage message = Assert.Single(emails.EmailMessages.AsQuery<EmailMessage>());
            Assert.Equal(("Hello anna", "anna@example.com", "From Nowak Ltd", "customer anna"),
                (message.Subject, message.To, (string)message.Content, message.CreatedBy));
            // Only a.txt is expected: the blank-named attachment and the one with null bytes are
            // left out, and bytes 1 and 2 are kept as base64 "AQI=".
            EmailAttachment attachment = Assert.Single(emails.EmailAttachments.AsQuery<EmailAttachment>());
            Assert.Equal(("a.txt", message.Guid.ToString(), "AQI="),
                (attachment.FileName, attachment.EmailMessageId, attachment.Bytes.ToString()));
        }

        [Fact]
        public void FormatFillsPathsAndKeepsWhatDoesNotResolve()
        {
            var customer = new Customer { Name = "Jan", Company = new Company() };
            // {Name} gives Jan. Company exists but its Name is null, so that path gives empty
            // text. Company has no Missing and Customer no Phone, so both stay as written.
            Assert.Equal("Jan works at . {Company.Missing} {Phone}",
                PathDescriptorInfo.Format("{Name} works at {Company.Name}. {Company.Missing} {Phone}", customer));
        }
    }
}
