/*
 * Binding event that forwards each NCheckBox CheckedChanged notification, arguments included, to
 * the inherited ExecuteEvent. It unhooks that handler when disposed, so the check box no longer
 * calls into this object.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NCheckBoxCheckedChangedEventBase : NWidgetValueChangedEventBase
    {
        private readonly NCheckBox widget;

        public NCheckBoxCheckedChangedEventBase(BindingModel model, NCheckBox widget): base(model)
        {
            this.widget = widget;
            widget.CheckedChanged +=Widget_CheckedChanged;
        }

        private void Widget_CheckedChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            widget.CheckedChanged -= Widget_CheckedChanged;
        }
    }
}
