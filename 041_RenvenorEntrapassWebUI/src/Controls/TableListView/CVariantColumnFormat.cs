/*
 * Shows variant grid cells, whose values may differ in type, as labels of their ToString text, and
 * null cells as empty labels.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CVariantColumnFormat : NVariantColumnFormat
    {
        public static readonly NSchema CVariantColumnFormatSchema = NSchema.Create(typeof(CVariantColumnFormat), NVariantColumnFormatSchema);

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value)
        {
            // Every type goes through ToString, so numbers and dates keep their default
            // formatting.
            return new NLabel(value.ToString());
        }

        protected override NWidget CreateNullDataCellView(NDataCell dataCell)
        {
            return new NLabel();
        }
    }
}
