// Does the host's part: opens a session, stores a template, prepares two e-mails from it and
// prints what a later session finds.
using System;
using System.Text;
using PwC.Enova.Emails;
using Selrator.Enova.EmailTemplates;
using Soneta.Business;

[assembly: EmailTemplateDataSourceProvider(typeof(Example.Customer))]

namespace Example
{
    public class Company
    {
        public string Name { get; set; }
        public string City { get; set; }
    }

    public class Customer
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public Company Company { get; set; }

        /// <summary>
        /// The tests expect a prepared message's CreatedBy to be this text.
        /// </summary>
        public override string ToString() => Name;
    }

    public static class Program
    {
        public static void Main()
        {
            // One Login keeps what its sessions save, so the session made later for the listing
            // sees what this one saved.
            var login = new Login();
            Session session = login.CreateSession(false, false);
            var template = new EmailTemplate();
            // Logout opens the session's transaction; a row added inside it is taken out again if
            // the block ends without Commit.
            using (ITransaction transaction = session.Logout(true))
            {
                session.GetEmailTemplates().EmailTemplates.AddRow(template);
                template.Name = "Welcome";
                template.Subject = "Welcome, {Name}";
                template.To = "{Email}";
                template.CC = "office@{Company.City}.example";
                template.BCC = "archive@example.com";
                // Customer has no Unknown property, so {Unknown} is kept as written.
                template.Content = (MemoText)"Dear {Name} of {Company.Name}, {Unknown} stays as written.";
                template.DataType = typeof(Customer);
                // Commit throws RequiredException if a required-field check fails; without Commit,
                // ending the block takes the template back out of its table.
                transaction.Commit();
            }
            // Save clones each added or edited row's record into the login and marks the row
            // Unchanged.
            session.Save();

            Console.WriteLine("Data-context types: " + string.Join(", ", (object[])EmailTemplateDataSourceProviderAttribute.Types));
            Console.WriteLine("Template data type: " + template.DataType);

            // The tests expect a blank-named attachment not to be saved, so only offer.txt should
            // be listed.
            template.Prepare(new Customer { Name = "Anna Nowak", Email = "anna@example.com", Company = new Company { Name = "Nowak Ltd", City = "krakow" } },
                new[] { Tuple.Create("offer.txt", Encoding.UTF8.GetBytes("Our offer")), Tuple.Create(" ", new byte[] { 1 }) });
            template.Prepare(new Customer { Name = "Jan Kowalski", Email = "jan@example.com" });

            EmailsModule emails = EmailsModule.GetInstance(login.CreateSession(false, false));
            foreach (EmailMessage message in emails.EmailMessages.AsQuery<EmailMessage>())
            {
                Console.WriteLine($"Message {message.Guid}");
                Console.WriteLine($"  To: {message.To}; CC: {message.CC}; BCC: {message.BCC}");
                Console.WriteLine($"  Subject: {message.Subject}");
                Console.WriteLine($"  Content: {message.Content}");
                Console.WriteLine($"  CreatedBy: {message.CreatedBy}; CreationDate: {message.CreationDate}");
                // EmailMessageId holds the message's Guid as text, and Bytes holds the
                // attachment's bytes as base64, decoded here back to UTF-8 text.
                foreach (EmailAttachment attachment in emails.EmailAttachments.AsQuery<EmailAttachment>())
                    if (attachment.EmailMessageId == message.Guid.ToString())
                        Console.WriteLine($"  Attachment {attachment.FileName} of {attachment.EmailMessageId}: "
                            + Encoding.UTF8.GetString(Convert.FromBase64String(attachment.Bytes.ToString())));
            }
        }
    }
}
