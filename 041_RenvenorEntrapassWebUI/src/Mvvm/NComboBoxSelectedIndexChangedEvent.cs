/*
 * Binding event that passes the change arguments of an NComboBox's SelectedIndexChanged to the
 * inherited ExecuteEvent. Disposal unhooks the handler after the base cleanup, so the combo box
 * stops calling into a disposed binding.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NComboBoxSelectedIndexChangedEvent : NWidgetValueChangedEventBase
    {
        private readonly NComboBox widget;

        public NComboBoxSelectedIndexChangedEvent(BindingModel model, NComboBox widget): base(model)
        {
            this.widget = widget;
            this.widget.SelectedIndexChanged+= Widget_SelectedIndexChanged;
        }

        private void Widget_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.SelectedIndexChanged -= Widget_SelectedIndexChanged;
        }
    }
}
