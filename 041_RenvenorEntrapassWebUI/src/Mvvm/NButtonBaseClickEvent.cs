/*
 * Runs the CommandEvent pipeline of validation, source method and actions each time the button is
 * clicked. The handler is removed on disposal, so a disposed command no longer runs.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NButtonBaseClickEvent : CommandEvent
    {
        private readonly NButtonBase widget;
        public NButtonBaseClickEvent(CommandModel model, NButtonBase widget) : base(model)
        {
            this.widget = widget;
            widget.Click += Widget_Click;
        }
        private void Widget_Click(NEventArgs arg)
        {
            ExecuteEvent(arg);
        }
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            widget.Click -= Widget_Click;
        }
    }
}
