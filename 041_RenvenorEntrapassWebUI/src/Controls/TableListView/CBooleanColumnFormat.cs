/*
 * Shows boolean grid cells as left-aligned labels reading SR.Yes or SR.No, with null cells as
 * empty labels and default cells reading SR.No.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CBooleanColumnFormat : NBooleanColumnFormat
    {
        /// <summary>
        /// Registers this type in the Nevron DOM schema, derived from the base boolean format's
        /// schema.
        /// </summary>
        public static readonly NSchema CBooleanColumnFormatSchema = NSchema.Create(typeof(CBooleanColumnFormat), NBooleanColumnFormatSchema);

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value)
        {
            // Convert.ToBoolean maps 0 to false and any other number to true, so a value of 0
            // shows SR.No and 1 shows SR.Yes.
            return new NLabel(Convert.ToBoolean(value) ? SR.Yes : SR.No);
        }

        public override void FormatDefaultDataCell(NDataCell dataCell)
        {
            dataCell.Content = new NLabel(SR.No);
        }

        protected override NWidget CreateNullDataCellView(NDataCell dataCell)
        {
            return new NLabel();
        }

        protected override ENHorizontalPlacement GetAutomaticHorizontalAlignment(NDataCell dataCell, object rowValue)
        {
            return ENHorizontalPlacement.Left;
        }
    }
}
