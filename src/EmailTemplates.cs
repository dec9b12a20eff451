/*
 * Table of email template rows, shown in grids by its Name column.
 */
using Soneta.Business;

namespace Selrator.Enova.EmailTemplates
{
    [GridCols("Name")]
    public class EmailTemplates : EmailTemplatesModule.EmailTemplateTable
    {
    }
}
