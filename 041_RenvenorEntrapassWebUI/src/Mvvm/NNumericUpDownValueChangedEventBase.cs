/*
 * Binding event that forwards the arguments of each NNumericUpDown ValueChanged notification to
 * the inherited ExecuteEvent. It detaches that handler during disposal, after the base class has
 * released its own resources, so the control stops calling into this object.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NNumericUpDownValueChangedEventBase : NWidgetValueChangedEventBase
    {
        private readonly NNumericUpDown widget;

        public NNumericUpDownValueChangedEventBase(BindingModel model, NNumericUpDown widget) : base(model)
        {
            this.widget = widget;
            this.widget.ValueChanged += Widget_ValueChanged;
        }

        private void Widget_ValueChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.ValueChanged -= Widget_ValueChanged;
        }
    }
}
