/*
 * Provides the add and edit form for a system entry, built from Nevron UI controls on a shared
 * detail-view base. Edits are bound to a deep clone of the view model, and only an OK click passes
 * that clone to the original view model's SaveAsync. Delete asks for confirmation, then calls
 * DeleteAsync. In the private constructor the controls must be created before the bindings and
 * commands that reference them. Visibility of the connection rows follows QaModeEnabled on the
 * original view model, not on the clone.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using static Renvenor.Entrapass.Web.CloneableExtensions;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class SystemView : SystemDetailViewBase
    {
        /// <summary>
        /// Initial text of the smart service name box, so the required field starts filled.
        /// </summary>
        private const string SmartServiceDefaultName = "SmartService";
        /// <summary>
        /// Initial text of the port box, kept as a string because it seeds a text control.
        /// </summary>
        private const string DefaultPort = "8801";

        private readonly SystemViewModel viewModel;
        /// <summary>
        /// Target of every editable binding and of the save command, so typed values stay off
        /// viewModel until SaveAsync receives this clone.
        /// </summary>
        private readonly SystemViewModel clonedModel;

        //UI
        private CLabelImageButton deleteButton;
        private NLabel hattrixLabel;
        private CErrorMessageLabel errorMessageLabel;

        private NPairBox nameBox;
        private NLabel nameLabel;
        private CTextBox nameTextBox;

        private NPairBox attachedServerBox;
        private NLabel attachedServerLabel;
        private CTextBox attachedServerTextBox;

        private NPairBox ipAddressBox;
        private NLabel ipAddressFieldLabel;
        private CTextBox ipAddressTextBox;

        private NStackPanel portAndSecuredPanel;
        private NPairBox portBox;
        private NLabel portFieldLabel;
        private CTextBox portTextBox;
        private NCheckBox securedCheckbox;

        private NPairBox smartServiceNameBox;
        private NLabel smartServiceNameFieldLabel;
        private CTextBox smartServiceNameTextBox;

        private NPairBox usernameBox;
        private NLabel usernameFieldLabel;
        private CTextBox usernameTextBox;

        private NPairBox passwordBox;
        private NLabel passwordFieldLabel;
        private CTextBox passwordTextBox;

        public SystemView(SystemFlowViewModel systemFlowViewModel)
            : this("Add system", systemFlowViewModel, new SystemViewModel())
        {
            // Runs after the private constructor has built deleteButton. A new system has nothing
            // to delete, so the button is hidden here.
            TitleLabel.Text = SR.AddANewSystem;
            deleteButton.Visibility = ENVisibility.Collapsed;
        }

        public SystemView(SystemFlowViewModel systemFlowViewModel, SystemViewModel viewModel)
            : this("Edit system", systemFlowViewModel, viewModel)
        {
        }

        /// <summary>
        /// The first argument is only handed on to the base constructor, which gets "Add system" or
        /// "Edit system" from the public overloads.
        /// </summary>
        private SystemView(string analyticViewName, SystemFlowViewModel systemFlowViewModel, SystemViewModel viewModel)
            : base(analyticViewName, systemFlowViewModel, viewModel)
        {
            this.viewModel = viewModel;
            // Must come before InitializeBindings and InitializeCommands, which both read
            // clonedModel.
            clonedModel = viewModel.DeepClone();

            // Creates the controls first, because the binding and command setup that follows
            // attaches to these fields.
            InitializeComponent();
            InitializeBindings();
            InitializeCommands();

            Help = GetHelpFilePath.LoginWindow;
            PrimaryButton = OkButton;
            SecondaryButton = CancelButton;
        }

        public override void Created()
        {
            base.Created();

            AddButton.Visibility = ENVisibility.Collapsed;
            OkButton.Content = new NLabel(SR.Save);

            // The MAC text label is hidden when the system has not been saved yet.
            if (viewModel.IsNew)
            {
                hattrixLabel.Visibility = ENVisibility.Collapsed;
            }

            // While the first system is being set up, the user cannot delete it or leave the form
            // with Back or Cancel. Save is the only way out.
            if (SystemFlowViewModel.FirstSystem)
            {
                deleteButton.Visibility = ENVisibility.Collapsed;
                BackButton.Visibility = ENVisibility.Collapsed;
                CancelButton.Visibility = ENVisibility.Collapsed;
            }

            // Deleting is blocked when only one system exists, even if it is not the first-system
            // flow.
            if (SystemFlowViewModel.OnlyOneSystem)
            {
                deleteButton.Visibility = ENVisibility.Collapsed;
            }
        }

        private void InitializeBindings()
        {
            // Name and URL errors feed both their field label and the shared error banner. The IP,
            // port and smart service name bindings only mark their own label.
            Binding(clonedModel, m => m.Model.Name)
                .On(nameTextBox, t => t.Text)
                .ErrorAssociation(nameLabel)
                .ErrorMessage(errorMessageLabel)
                .TwoWay();

            Binding(clonedModel, m => m.MacText)
                .On(hattrixLabel, t => t.Text)
                .OneWay();

            Binding(clonedModel, m => m.ServerUrl)
                .On(attachedServerTextBox, t => t.Text)
                .ErrorAssociation(attachedServerLabel)
                .ErrorMessage(errorMessageLabel)
                .TwoWay();

            Binding(clonedModel, m => m.Model.IpAddress)
                .On(ipAddressTextBox, t => t.Text)
                .ErrorAssociation(ipAddressFieldLabel)
                .TwoWay();

            Binding(viewModel, vm => vm.QaModeEnabled)
                .On(ipAddressBox, w => w.Visibility)
                .OneWay();

            Binding(clonedModel, m => m.Model.Port)
                .On(portTextBox, t => t.Text)
                .ErrorAssociation(portFieldLabel)
                .TwoWay();

            // Binds to clonedModel.Model directly, unlike the name binding, which goes through
            // clonedModel.
            Binding(clonedModel.Model, m => m.Secured)
                .On(securedCheckbox, t => t.Checked)
                .TwoWay();

            Binding(viewModel, vm => vm.QaModeEnabled)
                .On(portAndSecuredPanel, w => w.Visibility)
                .OneWay();

            Binding(clonedModel, m => m.Model.SmartServiceName)
                .On(smartServiceNameTextBox, t => t.Text)
                .ErrorAssociation(smartServiceNameFieldLabel)
                .TwoWay();

            Binding(viewModel, vm => vm.QaModeEnabled)
                .On(smartServiceNameBox, w => w.Visibility)
                .OneWay();

            Binding(clonedModel.Model, m => m.Username)
                .On(usernameTextBox, t => t.Text)
                .TwoWay();

            Binding(viewModel, vm => vm.QaModeEnabled)
                .On(usernameBox, w => w.Visibility)
                .OneWay();

            Binding(clonedModel.Model, m => m.Password)
                .On(passwordTextBox, t => t.Text)
                .TwoWay();

            Binding(viewModel, vm => vm.QaModeEnabled)
                .On(passwordBox, w => w.Visibility)
                .OneWay();
        }

        private void InitializeCommands()
        {
            Command(() => { EditCardEditCardDeleteButton_Click(); })
                .ClickOn(deleteButton, false);

            // The save command is bound to the clone and carries a SystemModelValidator.
            Command(clonedModel, vm => async () => { await SaveAsync(); })
                .ClickOn(OkButton, true)
                .Validate(new SystemModelValidator());
        }

        private async void EditCardEditCardDeleteButton_Click()
        {
            // "{0}" in the message is replaced with the system's saved name. For example, a system
            // named Main yields text containing "Main" where "{0}" stood.
            var result = ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null,
                SR.DeleteSystem,
                SR.DeleteMessage.Replace("{0}", viewModel.Model.Name));

            if (result.WindowResult == ENWindowResult.OK)
            {
                IsBusy = true;
                try
                {
                    await viewModel.DeleteAsync(CancellationToken);
                    // Navigation happens only after DeleteAsync completes without throwing.
                    Navigation.PopToRoot();
                }
                catch (Exception)
                {
                    // The system stays on screen and can be edited or deleted again.
                    IsBusy = false;
                }
            }
        }

        private async Task SaveAsync()
        {
            IsBusy = true;
            await viewModel.SaveAsync(clonedModel, CancellationToken);
            // After a save, a new system returns to the root view. An existing one flags
            // CheckSystemOnSave and goes back one view.
            if (viewModel.IsNew)
            {
                Navigation.PopToRoot();
            }
            else
            {
                viewModel.CheckSystemOnSave = true;
                Navigation.PopView();
            }
        }

        /// <summary>
        /// Builds the controls and adds them to the base panels. The name is capped at 100
        /// characters, and the port box at 5 characters and a fixed 120 width. The port box sits
        /// left of the secured checkbox in a stack whose last child fills the row. The password box
        /// masks input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            deleteButton = new CLabelImageButton(CResources.Image_Various_bin_normal_small_png)
            {
                NormalImageAlpha30 = CResources.Image_Various_bin_normal_30_small_png
            };
            TopRightPanel.Add(deleteButton);

            EditButton.Visibility = ENVisibility.Collapsed;

            hattrixLabel = new NLabel();
            UnderTitlePanel.Add(hattrixLabel);

            errorMessageLabel = new CErrorMessageLabel(SR.PleaseVerifyTheFieldsBelow);
            CenterPanel.Add(errorMessageLabel);

            nameLabel = new NLabel(SR.SystemName);
            nameTextBox = new CTextBox
                {Required = true, Hint = SR.SystemName, MaxLength = 100};
            nameBox = new NPairBox(nameLabel, nameTextBox)
            {
                UserClass = "SystemForm"
            };
            CenterPanel.Add(nameBox);

            attachedServerLabel = new NLabel(SR.Url);
            attachedServerTextBox = new CTextBox {Required = true, Hint = SR.Url};
            attachedServerBox = new NPairBox(attachedServerLabel, attachedServerTextBox)
            {
                UserClass = "SystemForm"
            };
            CenterPanel.Add(attachedServerBox);

            ipAddressFieldLabel = new NLabel(SR.IPAddressDomainName);
            ipAddressTextBox = new CTextBox {Required = true, Hint = SR.IPAddressDomainName};
            ipAddressBox = new NPairBox(ipAddressFieldLabel, ipAddressTextBox)
            {
                UserClass = "SystemForm"
            };
            CenterPanel.Add(ipAddressBox);

            portAndSecuredPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last
            };
            CenterPanel.Add(portAndSecuredPanel);

            portFieldLabel = new NLabel(SR.Port);
            portTextBox = new CTextBox(DefaultPort) {Required = true, MaxLength = 5, Hint = SR.Port, MinWidth = 120, MaxWidth = 120};
            portBox = new NPairBox(portFieldLabel, portTextBox)
            {
                UserClass = "SystemForm"
            };
            portAndSecuredPanel.Add(portBox);

            securedCheckbox = new NCheckBox(SR.Secured)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            portAndSecuredPanel.Add(securedCheckbox);

            smartServiceNameFieldLabel = new NLabel(SR.SmartServiceName);
            smartServiceNameTextBox = new CTextBox(SmartServiceDefaultName) {Required = true, Hint = SR.SmartServiceName};
            smartServiceNameBox = new NPairBox(smartServiceNameFieldLabel, smartServiceNameTextBox)
            {
                UserClass = "SystemForm"
            };
            CenterPanel.Add(smartServiceNameBox);

            usernameFieldLabel = new NLabel(SR.Username);
            usernameTextBox = new CTextBox {Hint = SR.Username};
            usernameBox = new NPairBox(usernameFieldLabel, usernameTextBox)
            {
                UserClass = "SystemForm"
            };
            CenterPanel.Add(usernameBox);

            passwordFieldLabel = new NLabel(SR.Password);
            passwordTextBox = new CTextBox {Hint = SR.Password, PasswordChar = '*'};
            passwordBox = new NPairBox(passwordFieldLabel, passwordTextBox)
            {
                UserClass = "SystemForm"
            };
            CenterPanel.Add(passwordBox);
        }
    }
}
