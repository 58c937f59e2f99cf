/*
 * Runs a three-stage dialog for downloading and installing an optional package: prompt, download
 * progress, then ready to install. The dialog's OK button goes through DownloadInstall, which
 * reads installState to decide whether to start a download or launch the installer. BeforeDownload
 * shows the prompt panel. Download shows the progress panel, asks the system service for the
 * package, and forwards progress to the progress bar; on success AfterDownload stores install
 * readiness, while a cancel or failure returns to the prompt with a Retry label. Install runs the
 * downloaded file and closes the hosting window. CurrentInstallationType must be set before
 * BeforeDownload or Download is called.
 */
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.Business.Services;
using Renvenor.Entrapass.Web.UI.Controls.ProgressBar;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsInstallationViewModel : ViewModelBase
    {
        /// <summary>
        /// Set at the start of every Download call so that ProgressChanged can update the bar that
        /// belongs to that download.
        /// </summary>
        private ProgressBarControl progressBar;
        /// <summary>
        /// Path returned by the download service. It is assigned only after a successful download
        /// and read by Install.
        /// </summary>
        private string fileInstallation;
        /// <summary>
        /// False means the next OK click downloads; true means it installs. AfterDownload sets it
        /// and BeforeDownload clears it.
        /// </summary>
        private bool installState;

        public OptionsInstallationViewModel()
        { }

        /// <summary>
        /// Selects the prompt text in BeforeDownload, and its enum name is the package name passed
        /// to the download service.
        /// </summary>
        public InstallationType CurrentInstallationType { get; set; }

        public ENVisibility DownloadButtonVisibility
        {
            get { return GetProperty<ENVisibility>(nameof(DownloadButtonVisibility)); }
            set { SetProperty(value, nameof(DownloadButtonVisibility)); }
        }

        public ENVisibility InstallButtonVisibility
        {
            get { return GetProperty<ENVisibility>(nameof(InstallButtonVisibility)); }
            set { SetProperty(value, nameof(InstallButtonVisibility)); }
        }

        public bool InstallButttonEnabled
        {
            get { return GetProperty<bool>(nameof(InstallButttonEnabled)); }
            set { SetProperty(value, nameof(InstallButttonEnabled)); }
        }

        public ENVisibility BeforeDownloadPanelVisibility
        {
            get { return GetProperty<ENVisibility>(nameof(BeforeDownloadPanelVisibility)); }
            set { SetProperty(value, nameof(BeforeDownloadPanelVisibility)); }
        }

        public ENVisibility DownloadPanelVisibility
        {
            get { return GetProperty<ENVisibility>(nameof(DownloadPanelVisibility)); }
            set { SetProperty(value, nameof(DownloadPanelVisibility)); }
        }

        public ENVisibility InstallPanelVisibility
        {
            get { return GetProperty<ENVisibility>(nameof(InstallPanelVisibility)); }
            set { SetProperty(value, nameof(InstallPanelVisibility)); }
        }

        public string OkButtonLabel
        {
            get { return GetProperty<string>(nameof(OkButtonLabel)); }
            set { SetProperty(value, nameof(OkButtonLabel)); }
        }

        public string BeforeDownloadLabel
        {
            get { return GetProperty<string>(nameof(BeforeDownloadLabel)); }
            set { SetProperty(value, nameof(BeforeDownloadLabel)); }
        }

        public bool OkButtonEnabled
        {
            get { return GetProperty<bool>(nameof(OkButtonEnabled)); }
            set { SetProperty(value, nameof(OkButtonEnabled)); }
        }

        public bool CloseWindow { get; private set; }

        /// <summary>
        /// isRetry only changes the button label, from Download to Retry; the panels are reset the
        /// same way in both cases.
        /// </summary>
        public void BeforeDownload(bool isRetry = false)
        {
            BeforeDownloadPanelVisibility = ENVisibility.Visible;
            DownloadPanelVisibility = ENVisibility.Collapsed;
            InstallPanelVisibility = ENVisibility.Collapsed;
            OkButtonLabel = isRetry ? SR.Retry : SR.Download;

            // Installation types not listed here leave BeforeDownloadLabel at whatever value it
            // already held.
            switch (CurrentInstallationType)
            {
                case InstallationType.VideoEdge:
                    BeforeDownloadLabel = SR.VideoEdgePackageDownloadMessage;
                    break;
                case InstallationType.Exacq:
                    BeforeDownloadLabel = SR.ExacqVideoPackageDownloadMessage;
                    break;
                case InstallationType.VirtualKeyboard:
                    BeforeDownloadLabel = SR.VirtualKeyboardPackageDownloadMessage;
                    break;
                default:
                    break;
            }

            // Re-enables OK and clears installState, so the next click starts a new download
            // rather than an install.
            OkButtonEnabled = true;
            this.installState = false;
        }

        public async Task Download(ProgressBarControl progressBar, CancellationToken cancellationToken)
        {
            this.progressBar = progressBar;
            BeforeDownloadPanelVisibility = ENVisibility.Collapsed;
            DownloadPanelVisibility = ENVisibility.Visible;
            OkButtonEnabled = false;

            // Progress<T> captures the synchronization context at construction, so ProgressChanged
            // is raised on the thread that called Download when that thread has a context.
            var downloadProgress = new System.Progress<float>();
            downloadProgress.ProgressChanged += this.ProgressChanged;
            var smartService = this.ApplicationContext.ServerService;
            try
            {
                // The enum name is the package identifier, for example InstallationType.Exacq is
                // passed as "Exacq".
                string result = await this.DownloadPackageAsync(this.CurrentInstallationType.ToString(), downloadProgress, cancellationToken);
                fileInstallation = result;
                AfterDownload();
            }
            catch (OperationCanceledException)
            {
                // A cancellation returns to the prompt with a Retry label and shows no error.
                BeforeDownload(true);
            }
            catch (Exception error)
            {
                // Any other failure also returns to the prompt with a Retry label, then shows the
                // exception message in an error window.
                BeforeDownload(true);
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, error.Message);
            }
        }

        public void DownloadInstall(ProgressBarControl progressBar, NativeWindowViewModel nativeWindowViewModel, CancellationToken cancellationToken)
        {
            if (!this.installState)
            {
                this.Download(progressBar, cancellationToken);
            }
            else
            {
                // OK is disabled before the installer is launched and the window is closed.
                OkButtonEnabled = false;
                Install(nativeWindowViewModel);
            }           
        }
        
        public void AfterDownload()
        {
            BeforeDownloadPanelVisibility = ENVisibility.Collapsed;
            DownloadPanelVisibility = ENVisibility.Collapsed;
            InstallPanelVisibility = ENVisibility.Visible;
            OkButtonEnabled = true;
            OkButtonLabel = SR.Install;
            this.installState = true;
        }

        public void Install(NativeWindowViewModel nativeWindowViewModel)
        {
            // Starts the file from the last successful download. If Start throws, the window is
            // not closed because Close comes after it.
            System.Diagnostics.Process.Start(this.fileInstallation);
            nativeWindowViewModel.Close();
        }

        /// <summary>
        /// Forwards every argument to the system service. The returned string is the downloaded
        /// file path that Install later starts; files go to "Downloads" unless another directory
        /// name is given.
        /// </summary>
        public Task<string> DownloadPackageAsync(string installationType, System.Progress<float> progress = null, CancellationToken cancellationToken = default, string directoryName = "Downloads")
        {
            return this.ApplicationContext.SystemService.DownloadPackageAsync(installationType, progress, cancellationToken, directoryName);
        }

        /// <summary>
        /// The reported value is scaled by 100 and floored before it reaches the bar, for example
        /// 0.456 becomes 45.
        /// </summary>
        private void ProgressChanged(object sender,float e) {
            progressBar.ProgressBarProgression(Math.Floor(e*100));
        }
    }
}
