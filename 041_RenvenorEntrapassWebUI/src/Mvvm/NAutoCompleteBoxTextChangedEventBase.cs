/*
 * Binding event that listens to an NAutoCompleteBox's TextChanged and passes the change arguments
 * to the inherited ExecuteEvent. The widget is kept so that disposal can detach the same handler
 * after the base cleanup.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NAutoCompleteBoxTextChangedEventBase : NWidgetValueChangedEventBase
    {
        private readonly NAutoCompleteBox widget;

        public NAutoCompleteBoxTextChangedEventBase(BindingModel model, NAutoCompleteBox widget) : base(model)
        {
            this.widget = widget;
            widget.TextChanged += Widget_TextChanged;
        }

        private void Widget_TextChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.TextChanged -= Widget_TextChanged;
        }
    }
}
