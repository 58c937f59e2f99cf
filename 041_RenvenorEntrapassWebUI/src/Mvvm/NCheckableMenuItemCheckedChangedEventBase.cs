/*
 * Binding event for a checkable menu item: CheckedChanged arguments go to the inherited
 * ExecuteEvent. The stored widget reference lets disposal remove that handler once the base class
 * has cleaned up its own resources.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NCheckableMenuItemCheckedChangedEventBase : NWidgetValueChangedEventBase
    {
        private readonly NCheckableMenuItem widget;

        public NCheckableMenuItemCheckedChangedEventBase(BindingModel model, NCheckableMenuItem widget): base(model)
        {
            this.widget = widget;
            widget.CheckedChanged += Widget_CheckedChanged;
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
