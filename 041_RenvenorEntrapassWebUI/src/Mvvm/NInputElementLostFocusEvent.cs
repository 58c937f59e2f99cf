/*
 * Runs the CommandEvent pipeline whenever the input element loses focus, passing the focus-change
 * arguments along. Disposal unhooks the LostFocus handler, so the element stops triggering the
 * command.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NInputElementLostFocusEvent : CommandEvent
    {
        private readonly NInputElement widget;
        public NInputElementLostFocusEvent(CommandModel model, NInputElement widget) : base(model)
        {
            this.widget = widget;
            widget.LostFocus += Widget_LostFocus;
        }
        private void Widget_LostFocus(NFocusChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            widget.LostFocus -= Widget_LostFocus;
        }
    }
}
