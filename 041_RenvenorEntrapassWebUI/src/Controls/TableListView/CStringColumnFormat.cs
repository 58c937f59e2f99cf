/*
 * Shows string grid cells as plain labels of the value's ToString text, and null cells as empty
 * labels.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CStringColumnFormat : NStringColumnFormat
    {
        public static readonly NSchema CStringColumnFormatSchema = NSchema.Create(typeof(CStringColumnFormat), NStringColumnFormatSchema);

        protected override NWidget CreateNullDataCellView(NDataCell dataCell)
        {
            return new NLabel();
        }

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value)
        {
            // The text is used verbatim, with no trimming, wrapping or truncation applied here.
            return new NLabel(value.ToString());
        }
    }
}
