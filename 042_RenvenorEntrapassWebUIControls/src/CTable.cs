/*
 * A table with the shared header, body and footer layout, registered under its own schema.
 */
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CTable : CTableBase
    {
        public static readonly NSchema CTableSchema = NSchema.Create(typeof(CTable), CTableBase.CTableBaseSchema);
    }
}
