/*
 * Binding event that watches a CSwitchButton's SelectedValueChanged and forwards each change's
 * arguments to the inherited ExecuteEvent. Disposal detaches the handler after the base cleanup,
 * so the widget no longer calls into a disposed object.
 */
using Nevron.Nov.Dom;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class CSwitchButtonSelectedValueChangedEventBase : NWidgetValueChangedEventBase
    {
        private readonly CSwitchButton widget;

        public CSwitchButtonSelectedValueChangedEventBase(BindingModel model, CSwitchButton widget) : base(model)
        {
            this.widget = widget;
            this.widget.SelectedValueChanged += Widget_ValueChanged;
        }

        private void Widget_ValueChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.SelectedValueChanged -= Widget_ValueChanged;
        }
    }
}
