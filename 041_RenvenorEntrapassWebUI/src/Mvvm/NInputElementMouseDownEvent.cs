/*
 * Runs the CommandEvent pipeline on every mouse-button press over the input element, passing the
 * mouse arguments along. Disposal removes the MouseDown handler after the base cleanup, so presses
 * no longer reach a disposed command.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NInputElementMouseDownEvent : CommandEvent
    {
        private readonly NInputElement widget;
        public NInputElementMouseDownEvent(CommandModel model, NInputElement widget) : base(model)
        {
            this.widget = widget;
            widget.MouseDown += Widget_MouseDown;
        }
        private void Widget_MouseDown(NMouseButtonEventArgs arg)
        {
            ExecuteEvent(arg);
        }
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            widget.MouseDown -= Widget_MouseDown;
        }
    }
}
