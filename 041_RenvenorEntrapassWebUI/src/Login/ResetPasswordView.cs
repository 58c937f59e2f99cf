/*
 * Builds a reset-password screen that takes an email address, sends it through the system view
 * model, and then swaps the form for a success notice and a login button. The constructor builds
 * the controls first, because the bindings and commands set up next refer to them. The email text
 * box is bound two-way to the view model's EmailText, and errors show on the label and the
 * summary. The submit command runs ResetPasswordValidator before the async handler. That handler
 * either switches to the success layout or shows the service error, and the login button pops the
 * view with a Back result.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class ResetPasswordView : SystemDetailViewBase
    {
        readonly SystemViewModel systemViewModel;

        CErrorMessageLabel errorSummary;

        NPairBox emailPairBox;
        NLabel emailLabel;
        CTextBox emailTextBox;

        NImageBox successCheckMark;

        NLabel successText;

        NButton loginButton;

        public ResetPasswordView(SystemFlowViewModel systemFlowViewModel, SystemViewModel systemViewModel) : base("Reset password", systemFlowViewModel, systemViewModel)
        {
            this.systemViewModel = systemViewModel;

            InitializeComponents();
            InitializeBindings();
            InitializeCommands();

            Help = GetHelpFilePath.ResetPassword;
            // The primary action is chosen lazily: it is OkButton until the success path makes
            // loginButton visible, and loginButton after that.
            SetActionButtons(() => loginButton.Visibility != ENVisibility.Visible ? OkButton : loginButton);
            SecondaryButton = CancelButton;
        }

        public override void Created()
        {
            base.Created();

            // Title label
            TitleLabel.Text = SR.ResetYourPassword;

            EditButton.Visibility = ENVisibility.Hidden;
            OkButton.Content = new NLabel(SR.Submit);
            AddButton.Visibility = ENVisibility.Hidden;

            emailTextBox.Text = string.Empty;
        }

        void InitializeBindings()
        {
            this.Binding(systemViewModel, m => m.EmailText)
                    .On(emailTextBox, t => t.Text)
                    .ErrorAssociation(emailLabel)
                    .ErrorMessage(errorSummary)
                    .TwoWay();
        }

        void InitializeCommands()
        {
            // The vm parameter is unused; the command simply calls the click handler. The
            // validator is attached to this command, not to the text box.
            this.Command(systemViewModel, vm => () => ResetPasswordSubmitButton_Click())
                    .ClickOn(OkButton)
                    .Validate(new ResetPasswordValidator());

            Command(() => Navigation.PopView(ENWindowResult.Back)).ClickOn(loginButton);
        }

        /// <summary>
        /// Only SmartServiceExceptionBase is caught, and IsBusy is cleared separately in the
        /// success and failure branches.
        /// </summary>
        async void ResetPasswordSubmitButton_Click()
        {
            try
            {
                IsBusy = true;

                await systemViewModel.EmailPassword(emailTextBox.Text);

                // On success the full-width panel with the check mark and sent-email text is
                // shown, and so is the login button. The email row, Submit and Cancel are hidden,
                // so the only way on is back to login.
                FullWidthPanel.Visibility = ENVisibility.Visible;
                loginButton.Visibility = ENVisibility.Visible;

                emailPairBox.Visibility = ENVisibility.Hidden;
                OkButton.Visibility = ENVisibility.Hidden;
                CancelButton.Visibility = ENVisibility.Hidden;

                IsBusy = false;
            }
            catch (SmartServiceExceptionBase ex)
            {
                IsBusy = false;

                // On failure the form is left as it was, so the address can be edited and
                // submitted again. The message shown is the exception's Description1.
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Description1);
            }
        }

        /// <summary>
        /// Places controls on the base panels: the error summary and email row in CenterPanel, the
        /// success icon and text in FullWidthInnerPanel, and the login button in BottomPanel.
        /// FullWidthPanel is not shown here; only a successful submit shows it.
        /// </summary>
        void InitializeComponents()
        {
            errorSummary = new CErrorMessageLabel();
            CenterPanel.Add(errorSummary);

            emailLabel = new NLabel(SR.EmailAddress);
            emailTextBox = new CTextBox() { Hint = SR.EmailAddress };

            // Email row
            emailPairBox = new NPairBox(emailLabel, emailTextBox) { UserClass = ThemeClasses.System.Form };
            CenterPanel.Add(emailPairBox);

            // success text prefix image
            successCheckMark = new NImageBox(CResources.Image_Various_ok_normal_small_png)
            {
                PreferredSize = new NSize(20, 20)
            };
            FullWidthInnerPanel.Add(successCheckMark);

            successText = new NLabel(SR.SentEmailNotification)
            {
                TextWrapMode = ENTextWrapMode.NoWrap
            };
            FullWidthInnerPanel.Add(successText);

            // The button starts hidden, so the selector passed to SetActionButtons returns
            // OkButton until a submission succeeds.
            loginButton = new NButton(SR.Login) { Visibility = ENVisibility.Hidden };
            BottomPanel.Add(loginButton);
        }
    }
}
