/*
 * Runs the CommandEvent pipeline of validation, source method and actions whenever the menu item
 * is clicked. The click handler is removed on disposal, so the item stops triggering the command.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NMenuItemClickEvent : CommandEvent
    {
        private readonly NMenuItem widget;
        public NMenuItemClickEvent(CommandModel model, NMenuItem widget) : base(model)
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
