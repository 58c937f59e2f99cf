/*
 * Builds a modal change-password dialog whose three password boxes are bound two-way to a
 * ChangePasswordViewModel, with each field's label and a shared error label wired for validation
 * feedback. OpenChangePasswordWindow is the entry point: it wraps a factory lambda in a
 * NativeWindowViewModel and hands it to the window manager, and that lambda calls the protected
 * constructor. The constructor builds the widgets, then binds them, then empties the boxes.
 * Clicking OK runs the validated change command, which awaits the view model's change, closes the
 * window on success and reports failures in an error dialog; Cancel only closes.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main
{
    public class ChangePasswordWindowView : WindowViewBase
    {
        private ChangePasswordViewModel viewModel;
        private NStackPanel mainPanel;
        private NStackPanel mainPanelContent;
        private NStackPanel confirmationPanel;
        private COkCancel okCancelStrip;
        private CTextBox oldPasswordTextBox;
        private CTextBox newPasswordTextBox;
        private CTextBox newPasswordConfirmTextBox;
        private NLabel confirmPasswordLabel;
        private NLabel newPasswordLabel;
        private NLabel oldPasswordLabel;
        private NLabel confirmationMessage;
        private NButton changeConfirmationButton;
        private CErrorMessageLabel errorMessageLabel;

        /// <summary>
        /// Protected, so instances are created by the factory lambda in OpenChangePasswordWindow.
        /// </summary>
        protected ChangePasswordWindowView(OperatorDockPanelViewModel operatorViewModel)
        : base(SR.ChangePassword)
        {
            Title = SR.ChangePassword;

            // Must precede SetBindings, because the bindings and commands reference the text
            // boxes, labels and OK/Cancel buttons created here, which would otherwise still be
            // null.
            InitializeComponents();

            viewModel = new ChangePasswordViewModel();
            SetBindings();
            // Runs once the bindings exist, so each password box starts out empty when the dialog
            // opens.
            ClearForm();
        }
        /// <summary>
        /// Supplies the root panel that the base window hosts as its content; it holds both the
        /// form panel and the collapsed confirmation panel.
        /// </summary>
        protected override Nevron.Nov.UI.NWidget GetContentWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Each ErrorAssociation names the label that receives error styling for its field, and all
        /// three bindings share errorMessageLabel for the message text, so a failure naming one of
        /// these properties can be shown against the matching field.
        /// </summary>
        private void SetBindings()
        {
            this.Binding(viewModel, m => m.OldPassword).On(oldPasswordTextBox, w => w.Text).TwoWay()
                .ErrorAssociation(oldPasswordLabel).ErrorMessage(errorMessageLabel);

            this.Binding(viewModel, m => m.NewPasswordConfirm).On(newPasswordConfirmTextBox, w => w.Text).TwoWay()
                .ErrorAssociation(confirmPasswordLabel).ErrorMessage(errorMessageLabel);

            this.Binding(viewModel, m => m.NewPassword).On(newPasswordTextBox, w => w.Text).TwoWay()
                .ErrorAssociation(newPasswordLabel).ErrorMessage(errorMessageLabel);

            // OK is enabled only while the view model reports IsOldPasswordDifferent; the binding
            // is one-way, so the button never writes back.
            this.Binding(viewModel, m => m.IsOldPasswordDifferent).On(okCancelStrip.OkButton, w => w.Enabled).OneWay();

            // The async lambda is wrapped in a plain Action, so the command cannot await it or
            // observe its exceptions; ChangeButton_Click therefore catches its own.
            // ChangePasswordValidator is attached to this command only.
            this.Command(viewModel, m => new Action(async () => { await ChangeButton_Click(); }))
                .ClickOn(okCancelStrip.OkButton)
                .Validate(new ChangePasswordValidator(true));

            // Cancel has no work or validator of its own; its empty action lets the ContinueWith
            // step close the window once the command completes successfully.
            this.Command(viewModel, m => new Action(() => {}))
                .ClickOn(okCancelStrip.CancelButton)
                .ContinueWith(() => NativeWindowViewModel.Close(), ExecutionMode.OnSuccess)
                ;
        }

        private void ClearForm()
        {
            oldPasswordTextBox.Text = string.Empty;
            newPasswordConfirmTextBox.Text = string.Empty;
            newPasswordTextBox.Text = string.Empty;
        }

        /// <summary>
        /// The view is built by the lambda rather than here. OkCancel is false and the view adds
        /// its own COkCancel strip instead, and Modal keeps the user in this dialog until it
        /// closes.
        /// </summary>
        public static void OpenChangePasswordWindow(OperatorDockPanelViewModel operatorViewModel)
        {
            var newWindow = new NativeWindowViewModel(() => new ChangePasswordWindowView(operatorViewModel))
            {
                Modal = true,
                OkCancel = false,
                Width = 620
            };


            ApplicationContext.Current.WindowManager.Show(newWindow);
        }

        private void ResetChangePasswordPopupWidgets()
        {
            mainPanelContent.Visibility = ENVisibility.Visible;
            confirmationPanel.Visibility = ENVisibility.Collapsed;
        }

        /// <summary>
        /// Sets IsBusy before awaiting and clears it only on failure: on success the window closes
        /// instead, and on failure the form stays open with the entered text so the user can retry.
        /// The view's CancellationToken is passed through to the request.
        /// </summary>
        private async Task ChangeButton_Click()
        {
            try
            {
                IsBusy = true;
                await viewModel.ChangePasswordAsync(CancellationToken);
                NativeWindowViewModel.Close();
            }
            catch(SmartServiceExceptionBase e)
            {
                IsBusy = false;
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, e.Message);
            }
            catch(Exception e)
            {
                IsBusy = false;
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, e.Message, e);
            }
        }

        /// <summary>
        /// Widgets are added in display order: title, shared error label, then each label above its
        /// box, then the OK/Cancel strip; the confirmation panel follows the form inside mainPanel
        /// and starts collapsed.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                MinWidth = DipExtensions.Px2Dip(397),
                Margins = new NMargins(DipExtensions.Px2Dip(14), 10),
            };

            mainPanelContent = new NStackPanel
            {
                VerticalSpacing = 10,
                Margins = new NMargins(50, 10),
            };

            confirmationPanel = new NStackPanel
            {
                VerticalSpacing = 10,
                Margins = new NMargins(50, 10),
                Visibility = ENVisibility.Collapsed,
            };

            var mainPanelTitle = new CH1Label(SR.ChangePassword);

            mainPanelContent.Add(mainPanelTitle);

            okCancelStrip = new COkCancel();
            okCancelStrip.OkButton.Content = new NLabel(SR.Change);

            // The current password box has no MaxLength, unlike the two new-password boxes capped
            // at 20 characters, so an existing longer password can still be typed in full.
            oldPasswordTextBox = new CTextBox
            {
                Hint = SR.CurrentTemporaryPassword,
                PasswordChar = '*'
            };
            
            newPasswordTextBox = new CTextBox
            {
                Hint = SR.NewPassword,
                PasswordChar = '*',
                MaxLength = 20
            };
            
            // Reuses the NewPassword hint; the ConfirmNewPassword label placed above it tells the
            // two boxes apart.
            newPasswordConfirmTextBox = new CTextBox
            {
                Hint = SR.NewPassword,
                PasswordChar = '*',
                MaxLength = 20
            };

            errorMessageLabel = new CErrorMessageLabel();

            mainPanelContent.Add(errorMessageLabel);

            oldPasswordLabel = new NLabel(SR.CurrentTemporaryPassword);
            mainPanelContent.Add(oldPasswordLabel);
            mainPanelContent.Add(oldPasswordTextBox);

            newPasswordLabel = new NLabel(SR.NewPassword);
            mainPanelContent.Add(newPasswordLabel);
            mainPanelContent.Add(newPasswordTextBox);

            confirmPasswordLabel = new NLabel(SR.ConfirmNewPassword);
            mainPanelContent.Add(confirmPasswordLabel);
            mainPanelContent.Add(newPasswordConfirmTextBox);

            mainPanelContent.Add(okCancelStrip);
            mainPanel.Add(mainPanelContent);

            confirmationMessage = new NLabel();
            confirmationMessage.Text = SR.PasswordSuccessfullyChanged;
            confirmationMessage.HorizontalPlacement = ENHorizontalPlacement.Fit;
            confirmationMessage.VerticalPlacement = ENVerticalPlacement.Fit;
            confirmationMessage.TextAlignment = ENContentAlignment.MiddleCenter;

            changeConfirmationButton = new NButton(SR.Close)
            {
                HorizontalPlacement = ENHorizontalPlacement.Right
            };

            confirmationPanel.Add(confirmationMessage);
            confirmationPanel.Add(changeConfirmationButton);
            mainPanel.Add(confirmationPanel);
        }
    }
}
