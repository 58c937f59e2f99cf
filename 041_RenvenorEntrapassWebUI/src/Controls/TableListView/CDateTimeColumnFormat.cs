/*
 * Shows date-time grid cells as right-aligned text, leaving null cells and DateTime.MinValue
 * blank.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CDateTimeColumnFormat : NDateTimeColumnFormat
    {
        /// <summary>
        /// Schema registration chained to the base date-time format's schema.
        /// </summary>
        public static readonly NSchema CDateTimeColumnFormatSchema = NSchema.Create(typeof(CDateTimeColumnFormat), NDateTimeColumnFormatSchema);

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value)
        {
            var dateTime = Convert.ToDateTime(value);

            // DateTime.MinValue counts as no date and renders as an empty label; any other value
            // uses DateTime.ToString in the current culture's format.
            return new NLabel(dateTime != DateTime.MinValue ? dateTime.ToString() : string.Empty);
        }

        protected override NWidget CreateNullDataCellView(NDataCell dataCell)
        {
            return new NLabel();
        }

        protected override ENHorizontalPlacement GetAutomaticHorizontalAlignment(NDataCell dataCell, object rowValue)
        {
            return ENHorizontalPlacement.Right;
        }
    }
}
