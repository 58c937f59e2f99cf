/*
 * Shows the username and password sign-in form for a system and routes a successful sign-in to the
 * next step. The fields bind two-way to the shared SystemViewModel. Both the OK and SSO buttons
 * run Connect once ConnectValidator passes, with errors shown in the summary label. Connect opens
 * FieldTechView when the view model returns field tech accounts, ChangePasswordView when a
 * password update is needed, and otherwise connects directly. When SSO login is configured, the
 * constructor hides the form and clicks the SSO button straight away.
 */
using System;
using Nevron.Nov.DataBinding;
using Nevron.Nov.Dom;
using Nevron.Nov.Examples.Wpf;
using Nevron.Nov.Graphics;
using Nevron.Nov.Input;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class LoginView : SystemDetailViewBase
    {
        private readonly SystemViewModel viewModel;
        private NImageBox secureConnectionIcon;
        private NLabel secureConnectionDescription;
        private CErrorSummaryLabel summaryErrorLabel;
        private NPairBox usernameBox;
        private NLabel usernameLabel;
        private CTextBox usernameTextBox;
        private NPairBox passwordBox;
        private NLabel passwordLabel;
        private CTextBox passwordTextBox;
        private CLabelButton resetPasswordButton;

        /// <summary>
        /// AutoLoginLWP runs last because the SSO click it triggers needs the commands and
        /// validators already wired.
        /// </summary>
        public LoginView(SystemFlowViewModel systemFlowViewModel, SystemViewModel viewModel) : base("TemplateView", systemFlowViewModel, viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponent();
            this.InitializeBindings();
            this.InitializeCommands();
            this.Help = GetHelpFilePath.LoginWindow;
            PrimaryButton = OkButton;
            SecondaryButton = CancelButton;
            this.AutoLoginLWP();
        }

        public override void Created()
        {
            base.Created();
            this.OkButton.Content = new NLabel(SR.Login);
            // A single system hides Back and Cancel; several systems hide Add instead.
            if (this.SystemFlowViewModel.OnlyOneSystem)
            {
                this.BackButton.Visibility = ENVisibility.Collapsed;
                this.CancelButton.Visibility = ENVisibility.Collapsed;
            }
            else
            {
                this.AddButton.Visibility = ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Runs when a pushed view returns. If CheckSystemOnSave is set, this view closes itself
        /// with OK as well.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            if (this.viewModel.CheckSystemOnSave)
            {
                Navigation.PopView(ENWindowResult.OK, null);
            }
        }

        private void InitializeBindings()
        {
            // Validation errors for Username and Password are shown on their labels.
            this.Binding(this.viewModel, m => m.Username)
                .On(this.usernameTextBox, t => t.Text)
                .ErrorAssociation(this.usernameLabel)
                .TwoWay(true);
            this.Binding(this.viewModel, m => m.Password)
                .On(this.passwordTextBox, t => t.Text)
                .ErrorAssociation(this.passwordLabel)
                .TwoWay(true);
            this.Binding(this.viewModel, m => m.SecureConnectionVisibility)
                .On(this.secureConnectionDescription, t => t.Visibility)
                .OneWay(true);
            this.Binding(this.viewModel, m => m.SecureConnectionVisibility)
                .On(this.secureConnectionIcon, t => t.Visibility)
                .OneWay(true);
            // SSOLoginActive drives the main panel's visibility, so setting it to Collapsed hides
            // the form.
            this.Binding(this.viewModel, m => m.SSOLoginActive)
                .On(this.mainPanel, t => t.Visibility)
                .OneWay(true);
        }

        private void InitializeCommands()
        {
            //Reset Password button
            this.Command(() =>
                {
                    Navigation.PushView(() => new ResetPasswordView(SystemFlowViewModel, viewModel));
                })
                .ClickOn(this.resetPasswordButton);
           
            var okButtonCommand=this.Command(this.viewModel, m => new Action(() =>
                {
                    this.Connect();
                }))
                .ClickOn(this.OkButton)
                .Validate(new ConnectValidator(this.viewModel), this.summaryErrorLabel);

            // Same Connect action as OK, but validated with true as ConnectValidator's second
            // argument.
            var okButtonCommandSSO=this.Command(this.viewModel, m => new Action(() =>
                {
                    this.Connect();
                }))
                .ClickOn(this.SSOButton)
                .Validate(new ConnectValidator(this.viewModel,true), this.summaryErrorLabel);
        }

        /// <summary>
        /// Exceptions produce no message here; both text boxes are marked invalid instead.
        /// </summary>
        private void Connect()
        {
            try
            {
                this.IsBusy = true;
                // Any non-null account list, even an empty one, sends the user to FieldTechView
                // before any password check.
                if (this.viewModel.TechFieldAccounts() != null)
                {
                    Navigation.PushView(() => new FieldTechView(this.SystemFlowViewModel, viewModel));
                }
                else if (this.viewModel.NeedToUpdatePassword())
                {
                    Navigation.PushView(() => new ChangePasswordView(this.SystemFlowViewModel, viewModel));
                }
                else
                {
                    this.SystemFlowViewModel.Connect(null);
                }

                this.IsBusy = false;
            }
            catch (Exception)
            {
                this.IsBusy = false;
                this.usernameTextBox.ShowInvalidTextbox();
                this.passwordTextBox.ShowInvalidTextbox();
            }
        }

        private void ConnectCard_KeyDown(NKeyEventArgs arg)
        {
            if (arg.Key.Code == ENKeyCode.Escape)
            {
                this.OkButton.DoClick();
            }
        }

        private void AutoLoginLWP()
        {
            if (!ApplicationContext.Current.AppConfig.SSOLoginActive)
            {
                return;
            }
            // Collapsing the main panel first keeps the form hidden while the SSO command runs.
            viewModel.SSOLoginActive = ENVisibility.Collapsed;
            SSOButton.DoClick();
        }

        #region Initialize Components

        /// <summary>
        /// Adds a 20 by 20 lock icon with a 5 right margin and the secure-connection text under the
        /// title. Then adds, in order in the center panel, the error summary, the stacked username
        /// and masked password fields, and the reset password link.
        /// </summary>
        private void InitializeComponent()
        {
            this.secureConnectionIcon = new NImageBox(Resources.CResources.Image_Devices_Status_lock_normal_small_png)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            this.secureConnectionIcon.PreferredSize = new NSize(20, 20);
            this.secureConnectionIcon.Margins = new NMargins(0, 0, 5, 0);
            this.UnderTitlePanel.Add(this.secureConnectionIcon);
            this.secureConnectionDescription = new NLabel
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Text = SR.SecuredConnection,
                TextWrapMode = ENTextWrapMode.Character,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            this.UnderTitlePanel.Add(this.secureConnectionDescription);
            this.summaryErrorLabel = new CErrorSummaryLabel();
            this.CenterPanel.Add(this.summaryErrorLabel);
            this.usernameLabel = new NLabel(SR.Username);
            this.usernameTextBox = new CTextBox {Hint = SR.Username};
            this.usernameBox = new NPairBox(this.usernameLabel, this.usernameTextBox, ENPairBoxRelation.Stacked)
            {
                UserClass = "SystemForm"
            };
            this.CenterPanel.Add(this.usernameBox);
            this.passwordLabel = new NLabel(SR.Password);
            this.passwordTextBox = new CTextBox {PasswordChar = '*', Hint = SR.Password};
            this.passwordBox = new NPairBox(this.passwordLabel, this.passwordTextBox, ENPairBoxRelation.Stacked)
            {
                UserClass = "SystemForm"
            };
            this.CenterPanel.Add(this.passwordBox);
            this.resetPasswordButton = new CLabelButton(SR.ResetPassword)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Padding = NMargins.Zero
            };
            this.CenterPanel.Add(this.resetPasswordButton);
        }

        #endregion
    }
}
