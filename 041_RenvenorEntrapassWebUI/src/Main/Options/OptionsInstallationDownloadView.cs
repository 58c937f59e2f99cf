/*
 * Modal dialog that takes the user through downloading and then installing a package of the given
 * installation type. The view builds three stacked panels: an intro message, a download label with
 * a progress bar, and an install message. Their visibility follows OptionsInstallationViewModel
 * through one-way bindings, as do the OK button's text, its enabled state and the intro text. Show
 * creates the view, puts its own label into the footer's OK button and removes the default OK
 * click handler. Only then does Show wire bindings and the command, because both use fields
 * assigned at that point. Clicking OK hands the progress bar, the window model and the view's
 * cancellation token to DownloadInstall.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Linq;
using Renvenor.Entrapass.Web.Business.Services;
using Renvenor.Entrapass.Web.UI.Controls.ProgressBar;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using SR = Renvenor.Entrapass.Web.UI.Resources.SR;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsInstallationDownloadView : WindowViewBase
    {
        private bool installState = false;
        private readonly OptionsInstallationViewModel viewModel;
        /// <summary>
        /// These three fields stay null until Show assigns them from the footer.
        /// </summary>
        private NButton downloadButton;
        private NButton installButton;
        private NLabel okCancelLabel;

        private NStackPanel mainPanel;
        private NStackPanel beforeDownloadPanel;
        private NLabel beforeDownloadLabel;

        private NStackPanel downloadPanel;
        private NLabel downloadLabel;
        private ProgressBarControl progressBar;

        private NStackPanel installPanel;
        private NLabel installLabel;

        /// <summary>
        /// The installation type is stored before BeforeDownload(false) runs, and no bindings exist
        /// yet at that point because Show adds them later.
        /// </summary>
        public OptionsInstallationDownloadView(InstallationType installationType)
            : base("OptionsInstallationDownloadWindow")
        {
            this.viewModel = new OptionsInstallationViewModel();
            this.viewModel.CurrentInstallationType = installationType;
            this.Title = SR.Download;
            this.InitializeComponents();
            this.viewModel.BeforeDownload(false);           
        }
        #region - Public methods -

        public static void Show(InstallationType installationType)
        {
            var installationDownloadView = new OptionsInstallationDownloadView(installationType);

            // Fixed 480 by 240 modal window with an OK/Cancel footer.
            NativeWindowViewModel settings = new NativeWindowViewModel(installationDownloadView)
            {
                Modal = true,
                OkCancel = true,
                Width = 480,
                Height = 240
            };

            // The chained assignment makes the new label both the OK button's content and
            // okCancelLabel, so the OkButtonLabel binding changes the button text.
            settings.Footer.OkCancel.OkButton.Content = installationDownloadView.okCancelLabel = new NLabel(SR.Download);
            // downloadButton is the footer's OK button itself, not a separate control.
            installationDownloadView.downloadButton = settings.Footer.OkCancel.OkButton;

            // don't close the window on OK, we want to handle our work first
            settings.Footer.RemoveOkBtnCLickEvent();

            // Must follow the two assignments above, since the bindings and the click command
            // target okCancelLabel and downloadButton.
            installationDownloadView.InitializeBindings();
            installationDownloadView.InitializeCommands();

            ApplicationContext.Current.WindowManager.Show(settings);
        }

        public override void Created()
        {
            base.Created();
            // Lays out the footer's right-hand buttons right to left with 20 units between them.
            this.NativeWindowViewModel.Footer.RightPanel.Direction = ENHVDirection.RightToLeft;
            this.NativeWindowViewModel.Footer.RightPanel.HorizontalSpacing = 20;
        }

        #endregion
        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }

        private void InitializeBindings()
        {
            // Every binding here is one-way, from the view model to the widget.
            this.Binding(this.viewModel, vm => vm.OkButtonLabel)
                .On(this.okCancelLabel, w => w.Text)
                .OneWay();

            this.Binding(this.viewModel, vm => vm.OkButtonEnabled)
                .On(this.downloadButton, w => w.Enabled)
                .OneWay();

            this.Binding(this.viewModel, vm => vm.BeforeDownloadPanelVisibility)
               .On(this.beforeDownloadPanel, w => w.Visibility)
               .OneWay();

            this.Binding(this.viewModel, vm => vm.DownloadPanelVisibility)
               .On(this.downloadPanel, w => w.Visibility)
               .OneWay();

            this.Binding(this.viewModel, vm => vm.InstallPanelVisibility)
                .On(this.installPanel, w => w.Visibility)
                .OneWay();

            this.Binding(this.viewModel, vm => vm.BeforeDownloadLabel)
                .On(this.beforeDownloadLabel, w => w.Text)
                .OneWay();
        
        }

        /// <summary>
        /// Attaches the download action to the OK button, whose default close handler Show removed.
        /// </summary>
        public void InitializeCommands()
        {
            this.Command(
                () =>
                {
                    this.viewModel.DownloadInstall(progressBar, this.NativeWindowViewModel, this.CancellationToken);
                })
                .ClickOn(this.downloadButton);
        }

        private void InitializeComponents()
        {

            // Main Panel
            this.mainPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Last,
                VerticalSpacing = 10
            };

            // The call order fixes the child order in mainPanel: intro panel first, then download
            // panel, then install panel.
            this.InitializeComponentsBeforeDownload();
            this.InitializeComponentsDownload();
            this.InitializeComponentsInstall();

            // Set once the panels exist, so that layout updates reach OnLayoutUpdated below.
            this.AttachToLayoutUpdate = true;
        }

        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();

            // Re-arranges mainPanel on each layout update, after the panels' visibility has been
            // changed through the bindings.
            this.mainPanel.InvalidateArrange(true);
        }

        private void InitializeComponentsBeforeDownload()
        {
            // Control Panel
            this.beforeDownloadPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.First,
                Margins = new NMargins(15)
            };

            // This initial text is replaced by the view model's BeforeDownloadLabel once
            // InitializeBindings has run.
            this.beforeDownloadLabel = new NLabel(SR.VideoEdgePackageDownloadMessage)
            {
                TextAlignment = ENContentAlignment.MiddleLeft,
                TextWrapMode = ENTextWrapMode.Character
            };

            this.beforeDownloadPanel.Add(this.beforeDownloadLabel);

            // Main Panel
            this.mainPanel.Add(this.beforeDownloadPanel);
        }

        private void InitializeComponentsDownload()
        {
            // Control Panel
            this.downloadPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Last,
                Margins = new NMargins(15)
            };

            this.downloadLabel = new NLabel(SR.DownloadEllipsis)
            {
                TextAlignment = ENContentAlignment.MiddleLeft,
                TextWrapMode = ENTextWrapMode.Character
            };

            this.downloadPanel.Add(this.downloadLabel);

            // The progress bar runs from 0 to 100 and is the instance passed to DownloadInstall.
            this.progressBar = this.CreateControl(() => new ProgressBarControl(0, 100));
            this.downloadPanel.Add(this.progressBar);

            // Main Panel
            this.mainPanel.Add(this.downloadPanel);
        }

        private void InitializeComponentsInstall()
        {
            // Control Panel
            this.installPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Last,
                Margins = new NMargins(15)
            };

            // Unlike the other two labels, this message is centred.
            this.installLabel = new NLabel(SR.DownloadCompleteNowInstall)
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                TextWrapMode = ENTextWrapMode.Character
            };

            this.installPanel.Add(this.installLabel);

            // Main Panel
            this.mainPanel.Add(this.installPanel);
        }

    }
}
