/*
 * Places widgets from row values directly into centered grid cells and tags each formatted cell
 * with the column's UserClass. A row value may be an IWidget, which supplies its widget through
 * GetWidget, or an NWidget itself; default cells are left untouched.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CWidgetColumnFormat : NColumnFormat
    {
        public static readonly NSchema CWidgetColumnFormatSchema = NSchema.Create(typeof(CWidgetColumnFormat), NColumnFormatSchema);

        public CWidgetColumnFormat() { }

        public CWidgetColumnFormat(string userClass)
        {
            UserClass = userClass;
        }

        public override NWidget FormatDataCell(NDataCell dataCell, object rowValue)
        {
            // The UserClass is copied to the cell before base formatting runs, so every cell this
            // column formats carries the tag.
            dataCell.UserClass = UserClass;
            return base.FormatDataCell(dataCell, rowValue);
        }

        public override void FormatDefaultDataCell(NDataCell dataCell)
        {
        }

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object rowValue)
        {
            NWidget widget;

            var iWidget = rowValue as IWidget;
            if (iWidget != null)
            {
                widget = iWidget.GetWidget();
            }
            else
            {
                // Values that are neither IWidget nor NWidget make this cast throw
                // InvalidCastException.
                widget = (NWidget)rowValue;
            }

            // Detaching first lets a widget that already sits in another parent, such as a cell
            // from an earlier pass, be placed in this cell.
            widget.RemoveFromParent();

            return widget;
        }

        protected override ENHorizontalPlacement GetAutomaticHorizontalAlignment(NDataCell dataCell, object rowValue)
        {
            return ENHorizontalPlacement.Center;
        }
    }
}
