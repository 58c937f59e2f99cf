/*
 * Works like the mouse-down command event but is triggered on MouseUp, so the command runs when a
 * mouse button is released over the element. Disposal removes the handler after the base cleanup.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NInputElementMouseUpEvent : CommandEvent
    {
        private readonly NInputElement widget;
        public NInputElementMouseUpEvent(CommandModel model, NInputElement widget) : base(model)
        {
            this.widget = widget;
            widget.MouseUp += Widget_MouseUp;
        }
        private void Widget_MouseUp(NMouseButtonEventArgs arg)
        {
            ExecuteEvent(arg);
        }
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            widget.MouseUp -= Widget_MouseUp;
        }
    }
}
