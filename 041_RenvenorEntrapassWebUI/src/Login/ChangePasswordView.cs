/*
 * Shows a form where a user replaces a current temporary password with a new one. Three masked
 * text boxes are bound two-way to a ChangePasswordViewModel. The OK button is enabled only while
 * the view model reports that the old and new passwords differ. Clicking OK runs
 * ChangePasswordValidator in its useNew mode and then ChangeButton_Click. That method asks the
 * service to change the password, copies the new password into the system model, saves it and
 * reconnects. Any error is reported in a window and the form stays open.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class ChangePasswordView : SystemDetailViewBase
    {
        /// <summary>
        /// The system whose stored password is replaced after a successful change.
        /// </summary>
        private readonly SystemViewModel  systemViewModel;
        
        private readonly ChangePasswordViewModel viewModel;

        public ChangePasswordView(SystemFlowViewModel systemFlowViewModel, SystemViewModel systemViewModel) : base("Reset password", systemFlowViewModel, systemViewModel)
        {
            this.systemViewModel = systemViewModel;
            this.viewModel = new ChangePasswordViewModel();
            // Widgets must exist before bindings and commands run, because both take the text
            // boxes and labels as arguments.
            this.InitializeComponents();
            this.InitializeBindings();
            this.InitializeCommands();
            
            this.PrimaryButton = this.OkButton;
        }

        public override void Created()
        {
            base.Created();
            // Hides every standard detail-view button except OK, so changing the password is the
            // only action on the page.
            this.BackButton.Visibility = ENVisibility.Collapsed;
            this.TitleLabel.Text = SR.ChooseNewPassword;
            this.EditButton.Visibility = ENVisibility.Collapsed;
            this.OkButton.Content = new NLabel(SR.ChangePassword);
            this.CancelButton.Visibility = ENVisibility.Collapsed;
            this.AddButton.Visibility = ENVisibility.Collapsed;
        }

        /// <summary>
        /// Each text box feeds its view-model property. On a validation failure the matching label
        /// is flagged and the message is shown in the shared error label.
        /// </summary>
        private void InitializeBindings()
        {
            // Old Password
            this.Binding( this.viewModel, m => m.OldPassword )
                .On( this.oldPasswordTextBox, w => w.Text )
                .TwoWay()
                .ErrorAssociation( this.oldPasswordLabel )
                .ErrorMessage( this.errorMessageLabel );
            
            // New Password Confirm
            this.Binding( this.viewModel, m => m.NewPasswordConfirm )
                .On( this.newPasswordConfirmTextBox, w => w.Text )
                .TwoWay()
                .ErrorAssociation( this.confirmPasswordLabel )
                .ErrorMessage( this.errorMessageLabel );
            
            // New Password
            this.Binding( this.viewModel, m => m.NewPassword )
                .On( this.newPasswordTextBox, w => w.Text )
                .TwoWay()
                .ErrorAssociation( this.newPasswordLabel )
                .ErrorMessage( this.errorMessageLabel );
            
            // One-way, so OK tracks IsOldPasswordDifferent. For example, old "a" with new "b"
            // enables OK, and new "a" disables it again.
            this.Binding(this.viewModel, m => m.IsOldPasswordDifferent)
                .On(this.OkButton, w => w.Enabled)
                .OneWay();
        }
        
        private void InitializeCommands()
        {
            // The async lambda is wrapped as an Action, so the click does not await it.
            // ChangeButton_Click therefore catches its own errors. The Validate call uses the
            // single-failure useNew mode.
            this.Command( this.viewModel, m => (Action)(async () =>
                {
                    await this.ChangeButton_Click();
                }) )
                .ClickOn( this.OkButton )
                .Validate( new ChangePasswordValidator(true) );
        }

        /// <summary>
        /// The order matters: the server change must succeed before the new password is stored and
        /// saved locally, and only a saved model is used to reconnect.
        /// </summary>
        private async Task ChangeButton_Click()
        {
            try
            {
                // IsBusy is cleared only in the catch blocks. On success the view stays busy while
                // the flow connects.
                this.IsBusy = true;

                await this.viewModel.ChangePasswordAsync( this.CancellationToken );

                // The model's password changes only after the service accepted the change, so a
                // failed change leaves the stored credential untouched.
                this.systemViewModel.Model.Password = this.viewModel.NewPassword;
                
                await this.systemViewModel.SaveAsync( this.CancellationToken );
                
                this.SystemFlowViewModel.Connect();
            }
            catch ( SmartServiceExceptionBase exception )
            {
                // Service errors show only their message, while other exceptions also get the
                // detailed error view.
                this.IsBusy = false;
    
                ApplicationContext.Current.WindowManager.ShowError( SR.Error, exception.Message );
            }
            catch ( Exception exception )
            {
                this.IsBusy = false;
                
                ApplicationContext.Current.WindowManager.ShowDetailedError( SR.Error, exception.Message, exception );
            }
        }

        #region Inicialization of components

        private CErrorMessageLabel errorMessageLabel;
        private NPairBox oldPasswordBox;
        private NLabel oldPasswordLabel;
        private CTextBox oldPasswordTextBox;
        private NPairBox newPasswordBox;
        private NLabel newPasswordLabel;
        private CTextBox newPasswordTextBox;
        private NPairBox newPasswordConfirmBox;
        private NLabel confirmPasswordLabel;
        private CTextBox newPasswordConfirmTextBox;
        
        /// <summary>
        /// Widgets are added to CenterPanel top to bottom: the error label, then the current, new
        /// and confirm password rows.
        /// </summary>
        private void InitializeComponents()
        {
            //ErrorMessage Label
            this.errorMessageLabel = new CErrorMessageLabel();
            this.CenterPanel.Add( this.errorMessageLabel );
            
            //Password Old
            this.oldPasswordLabel = new NLabel { Text = SR.CurrentTemporaryPassword }; 
            this.oldPasswordTextBox = new CTextBox { Hint = SR.CurrentTemporaryPassword, PasswordChar = '*' };

            this.oldPasswordBox = new NPairBox(this.oldPasswordLabel, this.oldPasswordTextBox, ENPairBoxRelation.First) { UserClass = "SystemForm" };
            this.CenterPanel.Add(this.oldPasswordBox);
            
            //Password New
            this.newPasswordLabel = new NLabel { Text = SR.NewPassword };
            // The new and confirm boxes cap input at 20 characters. The current password box has
            // no cap.
            this.newPasswordTextBox = new CTextBox { Hint = SR.NewPassword, PasswordChar = '*', MaxLength = 20 };

            this.newPasswordBox = new NPairBox(this.newPasswordLabel, this.newPasswordTextBox, ENPairBoxRelation.First) { UserClass = "SystemForm" };
            this.CenterPanel.Add(this.newPasswordBox);
            
            //Confirm Password
            this.confirmPasswordLabel = new NLabel {Text = SR.ConfirmNewPassword };
            this.newPasswordConfirmTextBox = new CTextBox {Hint = SR.NewPassword, PasswordChar = '*', MaxLength = 20 };
            
            this.newPasswordConfirmBox = new NPairBox(this.confirmPasswordLabel, this.newPasswordConfirmTextBox, ENPairBoxRelation.First){ UserClass = "SystemForm" };
            this.CenterPanel.Add(this.newPasswordConfirmBox);
        }

        #endregion
    }
}
