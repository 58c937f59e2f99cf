/*
 * Binding event that listens to SelectedIndexChanged but passes on the combo box's SelectedItem
 * instead of the event arguments, so the bound value is the chosen item itself.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NComboBoxSelectedItemChangedEvent : NWidgetValueChangedEventBase
    {
        private readonly NComboBox widget;

        public NComboBoxSelectedItemChangedEvent(BindingModel model, NComboBox widget): base(model)
        {
            this.widget = widget;
            this.widget.SelectedIndexChanged+= Widget_SelectedIndexChanged;
        }

        private void Widget_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // The event arguments are ignored; only the widget's current SelectedItem is passed
            // on.
            ExecuteEvent(widget.SelectedItem); 
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.SelectedIndexChanged -= Widget_SelectedIndexChanged;
        }
    }
}
