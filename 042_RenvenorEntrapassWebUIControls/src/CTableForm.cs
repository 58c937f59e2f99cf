/*
 * Another concrete table over CTableBase, adding only its own schema registration.
 */
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CTableForm : CTableBase
    {
        public static readonly NSchema CTableFormSchema = NSchema.Create(typeof(CTableForm), CTableBaseSchema);
    }

}
