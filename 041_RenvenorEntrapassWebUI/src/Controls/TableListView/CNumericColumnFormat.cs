/*
 * Shows numeric grid cells as labels whose text comes from the format's ValueFormatter, and null
 * cells as empty labels.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CNumericColumnFormat : NNumericColumnFormat
    {
        public static readonly NSchema CNumericColumnFormatSchema = NSchema.Create(typeof(CNumericColumnFormat), NNumericColumnFormatSchema);

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value)
        {
            return new NLabel(Format(value));
        }

        protected override NWidget CreateNullDataCellView(NDataCell dataCell)
        {
            return new NLabel();
        }

        private string Format(object value)
        {
            // All number-to-text rules come from the inherited ValueFormatter, so replacing that
            // object changes how every cell in the column reads.
            return ValueFormatter.FormatValue(value);
        }
    }
}
