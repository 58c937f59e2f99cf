/*
 * Command counterpart of the index-change binding: each SelectedIndexChanged on the combo box runs
 * the CommandEvent pipeline of validation, source method and actions. Disposal removes the handler
 * after the base cleanup.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class NComboBoxSeletedIndexChangedEvent : CommandEvent
    {
        private readonly NComboBox widget;
        public NComboBoxSeletedIndexChangedEvent(CommandModel model, NComboBox widget) : base(model)
        {
            this.widget = widget;
            widget.SelectedIndexChanged += Widget_SelectedIndexChanged;
        }

        private void Widget_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            ExecuteEvent(arg);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            widget.SelectedIndexChanged -= Widget_SelectedIndexChanged;
        }
    }
}
