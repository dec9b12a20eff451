// Replacement of the e-mails add-in (PwC.Enova.Emails), written on the host stand-in with only
// what the templates module calls: messages and their attachments, stored like any other rows.
using System;
using Soneta.Business;
using Soneta.Business.App;

namespace PwC.Enova.Emails
{
    public class EmailsModule : Module
    {
        private static readonly ModuleInfo moduleInfo = new ModuleInfo(session => new EmailsModule(session));
        internal static readonly TableInfo EmailMessagesInfo = new TableInfo.Create<EmailMessages, EmailMessage, EmailMessageRecord>("EmailMessages");
        internal static readonly TableInfo EmailAttachmentsInfo = new TableInfo.Create<EmailAttachments, EmailAttachment, EmailAttachmentRecord>("EmailAttachments");

        private EmailsModule(Session session) : base(session) { }

        public static EmailsModule GetInstance(ISessionable session) => (EmailsModule)session.Session.Modules[moduleInfo];

        public EmailMessages EmailMessages => (EmailMessages)Session.Tables[EmailMessagesInfo];
        public EmailAttachments EmailAttachments => (EmailAttachments)Session.Tables[EmailAttachmentsInfo];
    }

    public class EmailMessages : GuidedTable
    {
        protected override Row CreateRow(RowCreator creator) => new EmailMessage();
    }

    public class EmailAttachments : GuidedTable
    {
        protected override Row CreateRow(RowCreator creator) => new EmailAttachment();
    }

    public sealed class EmailMessageRecord : GuidedRecord
    {
        public string Subject, To, CC, BCC, CreatedBy;
        public MemoText Content;
        public DateTime CreationDate;
    }

    public sealed class EmailAttachmentRecord : GuidedRecord
    {
        public string FileName, EmailMessageId;
        public MemoBin Bytes;
        public DateTime CreationDate;
    }

    public class EmailMessage : GuidedRow
    {
        private EmailMessageRecord record;

        public EmailMessage() : base(true) { }

        protected override TableInfo TableInfo => EmailsModule.EmailMessagesInfo;
        protected override void AssignRecord(Record rec) { record = (EmailMessageRecord)rec; }

        public string Subject { get { GetRecord(); return record.Subject; } set { GetEdit(true); record.Subject = value; } }
        public MemoText Content { get { GetRecord(); return record.Content; } set { GetEdit(true); record.Content = value; } }
        public string To { get { GetRecord(); return record.To; } set { GetEdit(true); record.To = value; } }
        public string CC { get { GetRecord(); return record.CC; } set { GetEdit(true); record.CC = value; } }
        public string BCC { get { GetRecord(); return record.BCC; } set { GetEdit(true); record.BCC = value; } }
        public DateTime CreationDate { get { GetRecord(); return record.CreationDate; } set { GetEdit(true); record.CreationDate = value; } }
        public string CreatedBy { get { GetRecord(); return record.CreatedBy; } set { GetEdit(true); record.CreatedBy = value; } }
    }

    public class EmailAttachment : GuidedRow
    {
        private EmailAttachmentRecord record;

        public EmailAttachment() : base(true) { }

        protected override TableInfo TableInfo => EmailsModule.EmailAttachmentsInfo;
        protected override void AssignRecord(Record rec) { record = (EmailAttachmentRecord)rec; }

        public string FileName { get { GetRecord(); return record.FileName; } set { GetEdit(true); record.FileName = value; } }
        public MemoBin Bytes { get { GetRecord(); return record.Bytes; } set { GetEdit(true); record.Bytes = value; } }
        public DateTime CreationDate { get { GetRecord(); return record.CreationDate; } set { GetEdit(true); record.CreationDate = value; } }
        public string EmailMessageId { get { GetRecord(); return record.EmailMessageId; } set { GetEdit(true); record.EmailMessageId = value; } }
    }
}
