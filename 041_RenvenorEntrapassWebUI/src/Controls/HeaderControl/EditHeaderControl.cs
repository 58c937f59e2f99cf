/*
 * Builds an edit header that holds an enable/disable switch and a Save OK/cancel control inside a
 * dock panel. Both controls are exposed so callers can hook their events.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.HeaderControl
{
    public class EditHeaderControl : ControlBase
    {
        public EditHeaderControl()
        {
            InitializeComponents();
        }


        private CSwitchButton enableSwitchButton;
        private COkCancel okCancelButton;

        private NDockPanel mainPanel;

        public COkCancel OkCancelButton => okCancelButton;

        public CSwitchButton EnableButton => enableSwitchButton;

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel()
            {
                UserClass = "EditHeaderControlPanel",
                VerticalPlacement = ENVerticalPlacement.Top
            };

            // Ties the panel's preferred width to its parent's width through a formula, so the
            // header stretches when the parent is resized.
            mainPanel.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");

            this.enableSwitchButton =
                new CSwitchButton(SR.Enable, SR.Disable) { VerticalPlacement = ENVerticalPlacement.Top };

            this.okCancelButton =
                new COkCancel(SR.Save) { VerticalPlacement = ENVerticalPlacement.Top };

            // The switch is docked first, on the left. The OK/cancel control then takes the top of
            // the space left to the right of it.
            mainPanel.Add(this.enableSwitchButton, ENDockArea.Left);
            mainPanel.Add(this.okCancelButton, ENDockArea.Top);


        }



    }

}
