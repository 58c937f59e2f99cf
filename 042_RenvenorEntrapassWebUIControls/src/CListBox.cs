/*
 * List box that manages per-item text tooltips. It subscribes to child insertion and hooks mouse
 * enter and mouse out on each inserted node. On enter, a hovered NLabel gets a tooltip with its
 * text only when its desired width has reached its MaxWidth; otherwise its tooltip is cleared.
 * Both mouse handlers stop the event from bubbling further.
 */
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CListBox : NListBox
    {        
        private CTooltip tooltip;

        public CListBox()
        {
            // Subscribing in the constructor means items added at any later time also get the
            // mouse handlers.
            this.ChildInserted += Items_ChildInserted;
        }

        /// <summary>
        /// Every inserted child must be an NInputElement; the direct casts throw otherwise.
        /// </summary>
        private void Items_ChildInserted(NInsertChildEventArgs arg)
        {
            ((NInputElement)arg.InsertedNode).MouseEnter += this.CTreeView_MouseEnter;
            ((NInputElement)arg.InsertedNode).MouseOut += this.CTreeView_MouseOut;
        }

        private void CTreeView_MouseOut(NMouseOverChangeEventArgs arg)
        {
            NLabel label = arg.TargetNode as NLabel;
            // Only NLabel targets are handled; for other targets the handler returns before
            // stopping propagation.
            if (label == null) return;

            // The tooltip is removed on leave only when the label is wider than the list box
            // itself; narrower labels keep whatever tooltip the enter handler assigned.
            if (label.DesiredWidth > Width)
            {
                label.Tooltip = null;
            }

            arg.StopPropagation();
        }

        private void CTreeView_MouseEnter(NMouseOverChangeEventArgs arg)
        {            
            NLabel label = arg.TargetNode as NLabel;
            if (label == null) return;

            double scrollbarWith = (this.VScrollBar.IsVisible()) ? this.VScrollBar.Width : 0;
            var itemPadding = ((arg.CurrentTargetNode as NListBoxItem) != null) ? (arg.CurrentTargetNode as NListBoxItem).Padding : new NMargins(0);

            // Equal widths mean the label has hit its width cap, so its full text is offered in a
            // tooltip shown below it, also while disabled.
            if (label.DesiredWidth == label.MaxWidth)
            {
                label.Tooltip = new CTooltip(label.Text)
                {                                        
                    ContentType = ENTooltipContentType.Text,
                    ShowDuration = -1, 
                    NextShowDelay = 0, 
                    Position = ENTooltipPosition.Bottom, 
                    ShowOnDisabled = true
                };
            }
            else
            {
                label.Tooltip = null;
            }
            arg.StopPropagation();
        }

        public static readonly NSchema CListBoxSchema = NSchema.Create(typeof(CListBox), NListBox.NListBoxSchema);
    }
}
