/*
 * Binding event raised when list box items are selected. It passes on the whole Selection object
 * rather than the event arguments, so the bound value is the selection itself.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NListBoxSelectionSelectedEvent : NWidgetValueChangedEventBase
    {
        private readonly NListBox widget;

        public NListBoxSelectionSelectedEvent(BindingModel model, NListBox widget) : base(model)
        {
            this.widget = widget;
            // A Selection is created when none exists, so the Selected handler can be attached
            // here and detached again during disposal.
            if (widget.Selection == null)
            {
                widget.Selection = new NListBoxSelection();
            }
            widget.Selection.Selected += Selection_Selected;
        }

        private void Selection_Selected(NSelectEventArgs<NListBoxItem> arg)
        {
            ExecuteEvent(widget.Selection as object);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            widget.Selection.Selected -= Selection_Selected;
        }
    }
}
