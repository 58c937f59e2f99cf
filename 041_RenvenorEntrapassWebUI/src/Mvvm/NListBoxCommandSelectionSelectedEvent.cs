/*
 * Runs the CommandEvent pipeline each time an item is selected in the list box's selection.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NListBoxCommandSelectionSelectedEvent : CommandEvent
    {
        private readonly NListBox widget;

        public NListBoxCommandSelectionSelectedEvent(CommandModel model, NListBox widget) : base(model)
        {
            this.widget = widget;
            // A list box without a Selection object gets a new NListBoxSelection first, so there
            // is something to subscribe to here and to unsubscribe from at disposal.
            if (widget.Selection == null)
            {
                widget.Selection = new NListBoxSelection();
            }
            widget.Selection.Selected += Selection_Selected;
        }

        private void Selection_Selected(NSelectEventArgs<NListBoxItem> arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            widget.Selection.Selected -= Selection_Selected;
        }
    }
}
