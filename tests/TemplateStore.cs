using System;
using Selrator.Enova.EmailTemplates;
using Soneta.Business;

namespace Tests
{
    static class TemplateStore
    {
        // Adds a template in a committed transaction, as the host's UI would, and saves the session.
        public static EmailTemplate Add(Session session, string name, Action<EmailTemplate> fill = null)
        {
            var template = new EmailTemplate();
            using (ITransaction transaction = session.Logout(true))
            {
                session.GetEmailTemplates().EmailTemplates.AddRow(template);
                template.Name = name;
                fill?.Invoke(template);
                transaction.Commit();
            }
            session.Save();
            return template;
        }
    }
}
