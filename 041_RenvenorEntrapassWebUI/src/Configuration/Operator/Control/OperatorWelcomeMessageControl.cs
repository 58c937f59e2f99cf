using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator.Control
{
    public class OperatorWelcomeMessageControl : ControlBase
    {
        private OperatorWelcomeMessageViewModel viewModel;
        private CStackPanel mainPanel;
        private Nevron.Nov.UI.NLabel title;
        private Nevron.Nov.UI.NStackPanel webStack;
        private CCheckbox webCheckBox;
        private Nevron.Nov.UI.NStackPanel goStack;
        private CCheckbox goCheckBox;

        public bool Enabled
        {
            get => this.viewModel.Enabled;
            set => this.viewModel.Enabled = value;
        }

        public OperatorWelcomeMessageControl(OperatorDetailViewModel operatorDetailViewModel)
        {
            // The view model is built before the widgets and bindings, which read it.
            this.viewModel = new OperatorWelcomeMessageViewModel(operatorDetailViewModel);
            this.InitializeComponents();
            this.InitializeBindings();
        }

        private void InitializeBindings()
        {
            // Two-way bindings let a checkbox change flow into the view model setters, which
            // update the stored email options and whether the email is mandatory.
            this.Binding(this.viewModel, model => model.WelcomeEmailEntraPassGo)
                .On(this.goCheckBox, w => w.Checked).TwoWay(true, null);
            this.Binding(this.viewModel, model => model.WelcomeEmailEntraPassWeb)
                .On(this.webCheckBox, w => w.Checked).TwoWay(true, null);
            // Enabled flows one way only, so the view model alone decides whether both checkboxes
            // can be edited.
            this.Binding(this.viewModel, model => model.Enabled)
                .On(this.goCheckBox, w => w.Enabled).OneWay(true);
            this.Binding(this.viewModel, model => model.Enabled)
                .On(this.webCheckBox, w => w.Enabled).OneWay(true);
        }

        /// <summary>
        /// The returned panel is the root that InitializeComponents fills; call this only after
        /// construction.
        /// </summary>
        public override Nevron.Nov.UI.NWidget GetWidget() => (Nevron.Nov.UI.NWidget)this.mainPanel;

        private void InitializeComponents()
        {
            this.mainPanel = new CStackPanel()
            {
                UserClass = "OperatorInfoWelcomeBox"
            };

            this.title = new Nevron.Nov.UI.NLabel(SR.SendOperatorWelcomeMessage)
            {
                TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.Unrestricted
            };
            this.webCheckBox = new CCheckbox(SR.EntraPassWeb);
            this.goCheckBox = new CCheckbox(SR.EntraPassGo);
            // Each checkbox sits in its own left-to-right row under the title, in the order web
            // then Go.
            this.webStack = new Nevron.Nov.UI.NStackPanel()
            {
                Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight
            };
            this.goStack = new Nevron.Nov.UI.NStackPanel()
            {
                Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight
            };

            this.webStack.Add((Nevron.Nov.UI.NWidget)this.webCheckBox);
            this.goStack.Add((Nevron.Nov.UI.NWidget)this.goCheckBox);

            this.mainPanel.Add((Nevron.Nov.UI.NWidget)this.title);
            this.mainPanel.Add((Nevron.Nov.UI.NWidget)this.webStack);
            this.mainPanel.Add((Nevron.Nov.UI.NWidget)this.goStack);
        }
    }
}
