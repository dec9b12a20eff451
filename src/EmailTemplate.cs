/*
 * Turns a stored email template into a queued email message by filling the template's subject,
 * content and To, CC and BCC fields from a data object through PathDescriptorInfo.Format. Prepare
 * adds one EmailMessage row and one EmailAttachment row per usable attachment, and links each
 * attachment to the message by its Guid. The template's data context type is kept as a type name
 * string behind the DataType property.
 */
using System;
using PwC.Enova.Emails;
using Soneta.Business;
using Soneta.Types;

namespace Selrator.Enova.EmailTemplates
{
    public class EmailTemplate : EmailTemplatesModule.EmailTemplateRow
    {
        [Caption("Kontekst danych")]
        public Type DataType
        {
            // Returns null rather than throwing when the stored name is empty or cannot be
            // resolved.
            get => Type.GetType(DataTypeName, throwOnError: false);
            // Prefers the assembly-qualified name so the type can be found outside this assembly;
            // assigning null stores an empty string.
            set => DataTypeName = value?.AssemblyQualifiedName ?? value?.FullName ?? string.Empty;
        }

        public void Prepare(object provider, Tuple<string, byte[]>[] attachments = null)
        {
            // The message is built in its own session, so the caller's session and open
            // transactions are left untouched; it is committed, saved and closed here.
            using Session session = Session.Login.CreateSession(false, false);
            using (ITransaction transaction = session.Logout(true))
            {
                EmailsModule emailsModule = EmailsModule.GetInstance(session);
                EmailMessage emailMessage = new EmailMessage();
                emailsModule.EmailMessages.AddRow(emailMessage);
                emailMessage.Subject = PathDescriptorInfo.Format(Subject, provider);
                emailMessage.Content = (MemoText)PathDescriptorInfo.Format((string)Content, provider);
                emailMessage.To = PathDescriptorInfo.Format(To, provider);
                emailMessage.CC = PathDescriptorInfo.Format(CC, provider);
                emailMessage.BCC = PathDescriptorInfo.Format(BCC, provider);
                emailMessage.CreationDate = DateTime.Now;
                // The provider must not be null, since its ToString() is called here as well as
                // being used for formatting.
                emailMessage.CreatedBy = provider.ToString();

                if (attachments != null)
                {
                    foreach (var attachment in attachments)
                    {
                        // Attachments with a blank file name or null content are skipped without
                        // error.
                        if (!string.IsNullOrWhiteSpace(attachment.Item1) && attachment.Item2 != null)
                        {
                            EmailAttachment emailAttachment = new EmailAttachment();
                            emailsModule.EmailAttachments.AddRow(emailAttachment);
                            emailAttachment.FileName = attachment.Item1;
                            // The raw bytes are stored as Base64 text, not as binary.
                            emailAttachment.Bytes = new MemoBin(Convert.ToBase64String(attachment.Item2));
                            emailAttachment.CreationDate = emailMessage.CreationDate;
                            // The link to the message is the message Guid as a string rather than
                            // a row reference.
                            emailAttachment.EmailMessageId = emailMessage.Guid.ToString();
                        }
                    }
                }

                // Commit applies the new rows to the session, and Save below writes the session
                // out.
                transaction.Commit();
            }

            session.Save();
        }

        /// <summary>
        /// Gives an empty string instead of null when the template has no name.
        /// </summary>
        public override string ToString() => Name ?? string.Empty;
    }
}
