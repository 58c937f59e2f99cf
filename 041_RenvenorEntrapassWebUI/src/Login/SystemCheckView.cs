/*
 * Runs a version check against the chosen system and pushes LoginView when the check passes. The
 * view model's Check* properties decide, through one-way bindings, which of the main panel,
 * message, connection-failed icon and label, version-mismatch label, and connect, download and
 * skip buttons are visible. This view only starts checks and handles button clicks. Created marks
 * the view busy, waits 250 ms and runs the first check. Resume runs the check again only when
 * CheckSystemOnSave or editSystem is set; otherwise it pops the view.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using System;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class SystemCheckView : SystemDetailViewBase
    {
        readonly SystemViewModel viewModel;
        bool editSystem = false;

        NImageBox communicationFailedIcon;
        NLabel communicationFailedLabel;
        NLabel versionMismatchErrorLabel;
        NLabel messageLabel;

        NButton connectButton;
        NButton downloadButton;
        CLabelButton skipButton;

        public SystemCheckView(SystemFlowViewModel systemFlowViewModel, SystemViewModel viewModel) : base("Check system", systemFlowViewModel, viewModel)
        {
            this.viewModel = viewModel;

            InitializeComponent();
            InitializeBindings();
            InitializeCommands();

            // The primary action is downloadButton while it is visible, which follows
            // CheckDownloadVisibility, and connectButton otherwise. The secondary action is always
            // CancelButton.
            SetActionButtons(() => { return downloadButton.Visibility != ENVisibility.Visible ? connectButton : downloadButton; }, () => { return CancelButton; });
        }

        public override async void Created()
        {
            base.Created();

            this.OkButton.Visibility = ENVisibility.Hidden;

            // With a single system, Back and Cancel are hidden and Add stays. With several systems
            // only Add is hidden.
            if (SystemFlowViewModel.OnlyOneSystem)
            {
                this.BackButton.Visibility = ENVisibility.Hidden;
                this.CancelButton.Visibility = ENVisibility.Hidden;
            }
            else
                this.AddButton.Visibility = ENVisibility.Hidden;

            // Clears the flag so that a later Resume checks again only if the flag has been set
            // anew in the meantime.
            viewModel.CheckSystemOnSave = false;

            IsBusy = true;

            await Task.Delay(250);
            await Check();

            IsBusy = false;
        }

        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            // Both triggers are reset before checking, so one resume causes at most one check.
            // Without a trigger, the view removes itself with a Back result instead of staying on
            // screen.
            if (viewModel.CheckSystemOnSave || editSystem)
            {
                editSystem = false;

                viewModel.CheckSystemOnSave = false;

                IsBusy = true;
                await Check();
                IsBusy = false;
            }
            else
                Navigation.PopView(ENWindowResult.Back);
        }

        void InitializeBindings()
        {
            this.Binding(viewModel, vm => vm.CheckVisibility)
                    .On(SystemMainPanel, w => w.Visibility).OneWay(); //Binding SystemMainPanel visible to CheckVisibility

            this.Binding(viewModel, vm => vm.CheckMessage)
                    .On(messageLabel, w => w.Text).OneWay(); //Binding messageLabel text to CheckMessage

            this.Binding(viewModel, vm => vm.CheckDownloadVisibility)
                    .On(versionMismatchErrorLabel, w => w.Visibility).OneWay(); //Binding versionMismatchErrorLabel visible to CheckDownloadVisibility

            this.Binding(viewModel, vm => vm.CheckDownloadVisibility)
                    .On(downloadButton, w => w.Visibility).OneWay(); //Binding downloadButton visible to CheckDownloadVisibility

            this.Binding(viewModel, vm => vm.CheckTryAgainVisibility)
                     .On(communicationFailedIcon, w => w.Visibility).OneWay(); //Binding communicationFailedIcon visible to CheckTryAgainVisibility

            this.Binding(viewModel, vm => vm.CheckTryAgainVisibility)
                     .On(communicationFailedLabel, w => w.Visibility).OneWay(); //Binding communicationFailedLabel visible to CheckTryAgainVisibility

            this.Binding(viewModel, vm => vm.CheckTryAgainVisibility)
                     .On(connectButton, w => w.Visibility).OneWay(); //Binding connectButton visible to CheckTryAgainVisibility

            this.Binding(viewModel, vm => vm.CheckSkipVisibility)
                     .On(skipButton, w => w.Visibility).OneWay(); //Binding skipButton visible to CheckSkipVisibility
        }

        void InitializeCommands()
        {
            // Connect is bound to a Task-returning handler, so the command can await the re-check.
            // The second argument false is passed to ClickOn as it stands.
            this.Command(new Func<Task>(TryAgainButton_Click)).ClickOn(connectButton, false);

            this.Command(() => DownloadButton_Click()).ClickOn(downloadButton);

            this.Command(() => SkipButton_Click()).ClickOn(skipButton);
        }

        /// <summary>
        /// Check raises and clears IsBusy itself, so the callers that also set it end up clearing
        /// it twice. When VersionCheckAsync returns false the view stays, and the bound controls
        /// show the failure state. The token comes from the base view.
        /// </summary>
        async Task Check()
        {
            IsBusy = true;

            if (await viewModel.VersionCheckAsync(CancellationToken))
            {
                Navigation.PushView(() => new LoginView(SystemFlowViewModel, viewModel));
            }

            IsBusy = false;
        }

        async Task TryAgainButton_Click()
        {
            await Check();
        }

        /// <summary>
        /// ExecuteDownload is not awaited, so IsBusy is true only while that synchronous call runs.
        /// </summary>
        void DownloadButton_Click()
        {
            IsBusy = true;
            viewModel.ExecuteDownload();
            IsBusy = false;
        }

        void SkipButton_Click()
        {
            // Skip opens LoginView without waiting for a passing check.
            Navigation.PushView(() => new LoginView(SystemFlowViewModel, viewModel));
        }

        /// <summary>
        /// Unlike the reset screen, FullWidthPanel is visible from the start. After construction,
        /// the visibility of the status controls and buttons added here is governed by the
        /// bindings.
        /// </summary>
        void InitializeComponent()
        {
            FullWidthPanel.Visibility = ENVisibility.Visible;

            communicationFailedIcon = new NImageBox(CResources.Image_Various_warning_warning_small_png)
            {
                PreferredSize = new NSize(20, 20)
            };
            FullWidthInnerPanel.Add(communicationFailedIcon);

            communicationFailedLabel = new NLabel(SR.ConnectionFailed) { UserClass = ThemeClasses.System.ConnectionFailedLabel };
            FullWidthInnerPanel.Add(communicationFailedLabel);

            versionMismatchErrorLabel = new NLabel(SR.SystemVersionMismatchTitle)
            {
                TextWrapMode = ENTextWrapMode.NoWrap
            };
            FullWidthInnerPanel.Add(versionMismatchErrorLabel);

            messageLabel = new NLabel()
            {
                TextWrapMode = ENTextWrapMode.NoWrap
            };
            CenterPanel.Add(messageLabel);

            connectButton = new NButton(SR.Connect);
            BottomPanel.Add(connectButton);

            downloadButton = new NButton(SR.Download);
            BottomPanel.Add(downloadButton);

            skipButton = new CLabelButton(SR.Skip);
            BottomPanel.Add(skipButton);
        }
    }
}
