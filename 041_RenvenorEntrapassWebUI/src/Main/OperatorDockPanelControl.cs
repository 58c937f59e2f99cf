/*
 * Builds the operator top bar as a dock panel, with the logo docked left and everything else in a
 * row docked right. Its labels and images are bound one way to the shared
 * OperatorDockPanelViewModel. Log out and exit are not handled here; they raise Logout and
 * ApplicationClose for whoever holds the control. Created loads the view model asynchronously and
 * shows any failure in a detailed error window.
 */
namespace Renvenor.Entrapass.Web.UI.Main
{
    using System;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Enrollments;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// The operator bar above the main menu: the company logo on the left; the enrollment indicator,
    /// the operator's picture, name and account, change password, log out and exit on the right.
    /// </summary>
    public class OperatorDockPanelControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Taken from the application context, so every instance uses the same view model. A name
        /// written through either Update method reaches the bound account label.
        /// </summary>
        private readonly OperatorDockPanelViewModel viewModel = ApplicationContext.Current.OperatorDockPanelViewModel;

        private NDockPanel mainPanel;
        private NImageBox companyLogo;
        private EnrollmentIndicatorControl enrollmentIndicator;
        private NStackPanel operatorPicturePanel;
        private NImageBox operatorPicturePlaceholder;
        private NLabel operatorNameLabel;
        private NLabel accountNameLabel;
        private NButton changePasswordButton;
        private NButton logoutButton;
        private NButton exitButton;

        #endregion Fields

        public OperatorDockPanelControl()
        {
            this.InitializeComponent();
            this.SetBindings();
        }

        public event EventHandler Logout;

        public event EventHandler ApplicationClose;

        public override NWidget GetWidget() => this.mainPanel;

        /// <summary>
        /// Because the method is async void, the catch block is the only place a load failure
        /// surfaces; it shows the message and the exception. The control's CancellationToken is
        /// passed on to the load.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            try
            {
                await this.viewModel.LoadAsync(this.CancellationToken);
            }
            catch (Exception exc)
            {
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exc.Message, exc);
            }
        }

        public void UpdateAccountName(string accountName)
        {
            this.viewModel.AccountName = accountName;
        }

        public void UpdateAccountNameFromTechField(string accountName)
        {
            this.viewModel.AccountName = accountName;
        }

        private void InitializeComponent()
        {
            this.mainPanel = new NDockPanel { UserClass = "OperatorTopBar" };

            this.companyLogo = new NImageBox { UserClass = "CompanyLogo" };
            this.mainPanel.Add(this.companyLogo, ENDockArea.Left);

            var content = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "Operator.OperatorBarContent" };

            this.enrollmentIndicator = this.CreateControl<EnrollmentIndicatorControl>();
            var enrollmentIndicatorContainer = new NStackPanel { UserClass = "Operator.EnrollmentIndicatorContainer" };
            enrollmentIndicatorContainer.Add(this.enrollmentIndicator);
            content.Add(enrollmentIndicatorContainer);

            this.operatorPicturePlaceholder = new NImageBox(CResources.Image_Various_user_inverse_small_png) { UserClass = "Operator.OperatorPicturePlaceholder" };
            this.operatorPicturePanel = new NStackPanel();
            this.operatorPicturePanel.Add(this.operatorPicturePlaceholder);
            this.operatorNameLabel = new NLabel();
            this.accountNameLabel = new NLabel();
            var names = new NStackPanel();
            names.Add(this.operatorNameLabel);
            names.Add(this.accountNameLabel);
            var operatorPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "Operator.OperatorPicture" };
            operatorPanel.Add(this.operatorPicturePanel);
            operatorPanel.Add(names);
            content.Add(operatorPanel);

            this.changePasswordButton = new NButton(SR.ChangePassword);
            this.changePasswordButton.Click += arg => ChangePasswordWindowView.OpenChangePasswordWindow(this.viewModel);
            this.logoutButton = new NButton(new NImageBox(CResources.Image_Various_close_window_normal_png));
            this.logoutButton.Click += arg => this.Logout?.Invoke(this, EventArgs.Empty);
            this.exitButton = new NButton(SR.Exit);
            this.exitButton.Click += arg => this.ApplicationClose?.Invoke(this, EventArgs.Empty);
            var buttons = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            buttons.Add(this.changePasswordButton);
            buttons.Add(this.logoutButton);
            buttons.Add(this.exitButton);
            var infoAndLogout = new NDockPanel { UserClass = "Operator.OperatorInfoAndLogout" };
            infoAndLogout.Add(buttons, ENDockArea.Center);
            content.Add(infoAndLogout);

            this.mainPanel.Add(content, ENDockArea.Right);
        }

        private void SetBindings()
        {
            // Values flow only from the view model to the widgets; the labels never write back.
            this.Binding(this.viewModel, m => m.OperatorName).On(this.operatorNameLabel, w => w.Text).OneWay(true);
            this.Binding(this.viewModel, m => m.AccountName).On(this.accountNameLabel, w => w.Text).OneWay(true);
            this.Binding(this.viewModel, m => m.OperatorPicture).On(this.operatorPicturePanel, w => w.BackgroundFill)
                .Converter(new Converters.NNodeDeepCloneConverter(), false).OneWay(true);
            // The placeholder picture's visibility comes from the view model, separately from the
            // picture set as the panel's background.
            this.Binding(this.viewModel, m => m.OperatorPictureSymbolLabelVisibility).On(this.operatorPicturePlaceholder, w => w.Visibility).OneWay(true);
            this.Binding(this.viewModel, m => m.CompanyLogo).On(this.companyLogo, w => w.Image).OneWay(true);
        }
    }
}
