/*
 * Binding event that watches the TextChanged event of the combo box's inner TextBox but passes the
 * combo box's Text rather than the event arguments. Disposal detaches from that same inner TextBox
 * after base cleanup.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NComboBoxTextChangedEvent : NWidgetValueChangedEventBase
    {
        private readonly NComboBox widget;

        public NComboBoxTextChangedEvent(BindingModel model, NComboBox widget): base(model)
        {
            this.widget = widget;
            this.widget.TextBox.TextChanged += Widget_TextChanged;
        }

        private void Widget_TextChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(widget.Text); 
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.TextBox.TextChanged -= Widget_TextChanged;
        }
    }
}
