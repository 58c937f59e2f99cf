/*
 * Binding event for NDateTimeBox: SelectedDateChanged arguments go to the inherited ExecuteEvent.
 * It also serves as the base of the CDateTimeBox event, which overrides ExecuteEvent. Disposal
 * removes the handler after the base class has released its resources.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NDateTimeBoxSelectedDateChangedEventBase : NWidgetValueChangedEventBase
    {
        private readonly NDateTimeBox widget;

        public NDateTimeBoxSelectedDateChangedEventBase(BindingModel model, NDateTimeBox widget) : base(model)
        {
            this.widget = widget;
            this.widget.SelectedDateChanged += Widget_SelectedDateChanged;
        }

        private void Widget_SelectedDateChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.SelectedDateChanged -= Widget_SelectedDateChanged;
        }
    }
}
