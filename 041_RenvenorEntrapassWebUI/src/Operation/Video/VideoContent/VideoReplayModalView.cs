/*
 * Shows one camera's live or replay video in a modal window or a main tab, with a bottom media bar
 * made of a play/pause button, a timeline slider and a time label. The static Show loads the DVR
 * list, builds a view model for each camera, picks the requested camera and configures it for live
 * or replay. It then creates the view, launches the camera through the camera manager, and opens a
 * window or a tab. Each instance builds its widgets, then wires their events, then binds the media
 * bar one-way to the shared view model. An ErrorMessage that appears on the view model, or is
 * already set after launch, disables the media bar.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Converters.Video;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Tabs;
using System;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent
{
    public class VideoReplayModalView : TabViewBase, ICameraControl
    {
        /// <summary>
        /// The three init calls must run in this order: InitializeComponents creates the slider,
        /// button, label and panel that InitializeControls and InitializeBindings use, so
        /// reordering them would dereference null fields.
        /// </summary>
        public VideoReplayModalView(VideoCameraViewModel viewModel) :
            base("Video Replay")
        {
            IsScrollable = false;
            ViewModel = viewModel;
            ViewModel.EnableOnScreenDisplay = true;

            InitializeComponents();
            InitializeControls();
            InitializeBindings();
        }

        #region Fields
        private VideoCameraControl cameraControl;

        private NDockPanel mainPanel; //not used
        private NDockPanel bottomPanel;
        private NLabel dateLabel;
        private CSlider mediaTimeLine;
        private CImageButton playPauseButton;
        #endregion

        #region Properties

        public VideoCameraViewModel ViewModel { get; set; }

        #endregion

        #region Private Methods
        private void InitializeControls()
        {
            ViewModel.EnableOnScreenDisplay = true;
            ViewModel.EnableMouseOverControls = false;

            // The camera control gets the same view model as this view, so state set here and by
            // Show is what it renders.
            cameraControl = this.CreateControl(() =>
                                               {
                                                   return new VideoCameraControl(ViewModel);
                                               });

            // The slider runs from 0 to 100; its Value is fed by the CurrentPlaybackPosition
            // binding and passed back to ResumeCamera when playback resumes.
            mediaTimeLine.Minimum = 0;
            mediaTimeLine.Maximum = 100;

            mediaTimeLine.MouseDown += MediaTimeLine_MouseDown;
            mediaTimeLine.MouseUp += MediaTimeLine_MouseUp;

            // The playback state is read from the view model the camera manager holds under this
            // view's Id, not from ViewModel directly; any state other than playing or paused makes
            // the click do nothing.
            playPauseButton.Click += args =>
            {
                VideoCameraViewModel cameraViewModel = ApplicationContext.Current.CameraManager.GetCameraViewModel(ViewModel.Id);

                if (cameraViewModel.PlaybackState == VideoState.IsPlaying)
                {
                    PauseVideo();
                }
                else if (cameraViewModel.PlaybackState == VideoState.Paused)
                {
                    PlayVideo();
                }
            };
        }

        /// <summary>
        /// Can run more than once, from the ErrorMessage handler and from Show after a failed
        /// launch; removing a handler that is not subscribed is a no-op in C#, so repeat calls do
        /// no harm. The last line sets the play image no matter what the PlaybackState binding last
        /// set.
        /// </summary>
        public void DisableCommands()
        {
            playPauseButton.Enabled = false;
            mediaTimeLine.Enabled = false;
            mediaTimeLine.MouseDown -= MediaTimeLine_MouseDown;
            mediaTimeLine.MouseUp -= MediaTimeLine_MouseUp;

            playPauseButton.InverseImage = CResources.Image_Various_play_normal_small_png;
        }

        /// <summary>
        /// Resumes at the slider's current Value, so after a drag, playback continues from the
        /// position where the mouse was released.
        /// </summary>
        private void PlayVideo()
        {
            ViewModel.ResumeCamera(mediaTimeLine.Value);
        }

        private void PauseVideo()
        {
            ViewModel.PauseCamera(true);
        }

        /// <summary>
        /// Press pauses and release resumes, each on a thread-pool task so the mouse handler
        /// returns at once.
        /// </summary>
        private void MediaTimeLine_MouseDown(NMouseButtonEventArgs arg)
        {
            Task.Run(() => { PauseVideo(); });
        }

        private void MediaTimeLine_MouseUp(NMouseButtonEventArgs arg)
        {
            Task.Run(() => { PlayVideo(); });
        }

        /// <summary>
        /// Every binding flows from the view model to the widgets only; user movement of the slider
        /// reaches the view model only through ResumeCamera on mouse up.
        /// </summary>
        private void InitializeBindings()
        {
            Binding(ViewModel, vm => vm.CurrentPlaybackTime)
                .On(dateLabel, p => p.Text)
                .Converter(new DateTimeFormatToStringConverter())
                .OneWay();

            Binding(ViewModel, vm => vm.CurrentPlaybackPosition)
                .On(mediaTimeLine, p => p.Value)
                .OneWay();

            Binding(ViewModel, vm => vm.PlaybackState)
                .On(playPauseButton, p => p.InverseImage)
                .Converter(new OppositeVideoStateToFontSymbolConverter())
                .OneWay();

            // When ShowMediaBar is false the whole bottom panel is hidden: the live setup sets it
            // false and the replay setup sets it true.
            Binding(ViewModel, vm => vm.ShowMediaBar)
                .On(bottomPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Only a change to ErrorMessage with a non-empty value matters here; clearing the message
        /// later does not re-enable the controls.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ErrorMessage" && !string.IsNullOrEmpty(ViewModel.ErrorMessage))
            {
                DisableCommands();
            }
        }
        #endregion

        #region Public Methods
        public void UpdateContent()
        {
            cameraControl.UpdateContent();
        }

        /// <summary>
        /// The camera control's widget becomes the central content, and the media bar panel is the
        /// bottom content.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return cameraControl.GetWidget();
        }

        public override NWidget GetBottomWidget()
        {
            return bottomPanel;
        }

        /// <summary>
        /// With isNewTab false the view opens in a modal window; with true it is added as a main
        /// tab page. eventTime is used for replay start and for the fallback VideoView.
        /// </summary>
        public static async Task Show(int cameraId, CameraMode mode, DateTime? eventTime = null, bool isNewTab = false)
        {
            IEnumerable<DvrModel> dvrList = await ApplicationContext.Current.VideoService.GetDvrListAsync();

            List<VideoCameraViewModel> viewModels = new List<VideoCameraViewModel>();

            dvrList.ForEach(d =>
            {
                d.Cameras.ForEach(c =>
                {
                    // Each view model is created in Live mode with a fresh Guid as Id and copies
                    // its DVR's connection and login settings; only one is kept, but the full DVR
                    // list still goes to LaunchCamera.
                    viewModels.Add(new VideoCameraViewModel((CameraTypeEnum)c.CameraType, c, CameraMode.Live)
                    {
                        Id = Guid.NewGuid().ToString(),
                        ServerName = d.Description,
                        DvrLocalTimeToUtcDelta = d.DvrLocalTimeToUtcDelta,

                        DomainAddress = d.DomainAddress,
                        IpAddress = d.IpAddress,
                        IpPort = d.IpPort,
                        SecureConnection = d.SecureConnection,

                        CommPort = d.CommPort,

                        AlternateDomainAddress = d.AlternateDomainAddress,
                        AlternateIpAddress = d.AlternateIpAddress,
                        AlternateIpPort = d.AlternateWebServicePort,
                        AlternateSecureConnection = d.AlternateSecureConnection,
                        AlternateCommPort = d.AlternateCommPort,

                        LoginName = d.LoginName,
                        Online = d.Online,
                        Password = d.Password,
                        DvrVendor = d.DvrVendor,
                        WanMode = d.WanMode
                    });
                });
            });

            // Matches on the camera model's Id, not on the Guid view model Id; if more than one
            // camera has cameraId, the first in DVR and camera order is used.
            VideoCameraViewModel viewModel = viewModels.FirstOrDefault(v => v.Model.Id == cameraId);

            // For an unknown camera id, a general VideoView tab opens in Live mode instead, and no
            // modal view is created.
            if (viewModel == null)
            {
                ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OperationVideoMenu, () =>
                                                              {
                                                                  return new VideoView(cameraId, CameraMode.Live, eventTime, CVideoDataObject.DataType.View);
                                                              });

                return;
            }

            switch (mode)
            {
                case CameraMode.Live:
                    CreateLiveVideoCameraViewModels(viewModel, true);
                    break;
                case CameraMode.Replay:
                    if (eventTime.HasValue)
                    {
                        CreateReplayVideoCameraViewModel(viewModel, eventTime.Value);
                    }
                    else
                    {
                        // Replay with no event time starts at the current UTC time.
                        CreateReplayVideoCameraViewModel(viewModel);
                    }
                    break;
                default:
                    break;
            }

            viewModel.PaneIndex = 0;


            // The view is created before LaunchCamera, so its bindings and its ErrorMessage
            // handler are already attached while the launch runs.
            var modalView = ViewManager.Create<VideoReplayModalView>(() => new VideoReplayModalView(viewModel));
            LaunchCamera(viewModel, dvrList.ToList());

            // If the launch left an ErrorMessage, the media bar is disabled; otherwise the camera
            // control is asked to update its content.
            if (string.IsNullOrEmpty(viewModel.ErrorMessage))
            {
                modalView.UpdateContent();
            }
            else
            {
                modalView.DisableCommands();
            }

            if (!isNewTab)
            {
                // The window is 910 wide and 480 + 31.875 = 511.875 high.
                double height = 480 + 31.875;

                var modalWindowViewModel = new NativeWindowViewModel(null, mode == CameraMode.Live ? SR.LiveVideo : SR.Replay, modalView)
                {
                    Modal = true,
                    Width = 910,
                    Height = height
                };
                // Closing the window ends the camera; the tab branch below attaches no such
                // handler here.
                modalWindowViewModel.Closing += (sender, e) =>
                {
                    viewModel.EndCamera();
                };

                ApplicationContext.Current.WindowManager.Show(modalWindowViewModel);
            }
            else
            {
                ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OperationVideoMenu, () =>
                                                              {
                                                                  return modalView;
                                                              });
            }
        }

        /// <summary>
        /// Show always passes modal as true, which turns on the on-screen display and hides the
        /// full-screen button, the mouse-over controls and the media bar.
        /// </summary>
        private static void CreateLiveVideoCameraViewModels(VideoCameraViewModel viewModel, bool modal = false)
        {
            viewModel.InitializeCamera();

            if (modal)
            {
                viewModel.EnableOnScreenDisplay = true;
                viewModel.ShowFullScreenButton = false;
                viewModel.EnableMouseOverControls = false;
                viewModel.ShowMouseOverControls = false;
                viewModel.ShowMediaBar = false;
            }
        }

        /// <summary>
        /// Example: an event at 10:00:00 UTC gives a CurrentPlaybackTime of 10:00:16 and a
        /// PlaybackDuration of 30 seconds. Without an event time, playback starts at the current
        /// UTC time. A local eventTime is converted to UTC first.
        /// </summary>
        private static void CreateReplayVideoCameraViewModel(VideoCameraViewModel viewModel, DateTime? eventTime = null)
        {
            TimeSpan startoffset = TimeSpan.FromSeconds(30);
            DateTime starttime = eventTime != null ? eventTime.Value.ToUniversalTime() : DateTime.UtcNow;

            viewModel.EnablePTZControls = false;
            viewModel.EnableMouseOverControls = false;
            if (eventTime.HasValue)
            {
                viewModel.CurrentPlaybackTime = starttime + TimeSpan.FromSeconds(16);
            }
            else
            {
                viewModel.CurrentPlaybackTime = starttime;
            }

            viewModel.PlaybackDuration = startoffset;
            // PlaybackState starts as IsPlaying, so the first click on the play/pause button takes
            // the pause branch.
            viewModel.PlaybackState = VideoState.IsPlaying;
            viewModel.ShowMouseOverControls = false;
            viewModel.ShowPTZJoystick = false;
            viewModel.PaneIndex = 0;
            viewModel.Mode = CameraMode.Replay;
            viewModel.ShowMediaBar = true;
        }

        /// <summary>
        /// In Live mode, Mode is switched to Replay and Launch gets no replay arguments. Replay and
        /// Clip launch with startReplay, CurrentPlaybackTime as the start and PlaybackDuration as
        /// the length. Any other mode launches nothing.
        /// </summary>
        public static void LaunchCamera(VideoCameraViewModel viewModel, List<DvrModel> dvrModel)
        {
            try
            {
                switch (viewModel.Mode)
                {
                    case CameraMode.Live:
                        viewModel.Mode = CameraMode.Replay;
                        ApplicationContext.Current.CameraManager.Launch(new List<VideoCameraViewModel> { viewModel }, dvrModel, preLoadDependency: false);
                        break;
                    case CameraMode.Replay:
                    case CameraMode.Clip:
                        ApplicationContext.Current.CameraManager.Launch(new List<VideoCameraViewModel> { viewModel }, dvrModel, preLoadDependency: false, startReplay: true, startPlaybackTime: viewModel.CurrentPlaybackTime, duration: viewModel.PlaybackDuration);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A video API exception whose status is a missing vendor API shows a warning and
                // opens the options tab; video API exceptions with other statuses are swallowed,
                // so Show goes on to create and open the view.
                IVideoApiException ivex = ex as IVideoApiException;

                if (ivex != null)
                {
                    if (ivex.Status == VideoApiStatus.VERROR_VENDOR_API_NOT_INSTALLED)
                    {
                        ApplicationContext.Current.WindowManager.ShowWarning(SR.InstallVideoDriversTitle, SR.InstallVideoDrivers);
                        ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OptionsMenu);
                    }
                }
                else
                {
                    // Any other exception is rethrown with its original stack trace, and it ends
                    // Show before the window or tab opens.
                    throw;
                }
            }
        }

        #endregion
        #region Init...
        private void InitializeComponents()
        {
            // The bottom panel fills the width with 10 units of spacing between items and a light
            // grey background.
            bottomPanel = new NDockPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                HorizontalSpacing = 10,
                Padding = new NMargins(15, 8),
                BackgroundFill = new NColorFill(ThemeColors.LightestGrey)
            };
            // The button starts with the play image and the inverse play image until the
            // PlaybackState binding updates InverseImage.
            playPauseButton = new CImageButton(CResources.Image_Various_play_normal_small_png) {InverseImage = CResources.Image_Various_play_inverse_small_png, Padding = new NMargins(10, 4, 10, 4)};
            playPauseButton.ImageBox.PreferredSize= new NSize(10,10);
            mediaTimeLine = new CSlider() { HorizontalPlacement = ENHorizontalPlacement.Fit, Orientation = ENHVOrientation.Horizontal, TicksPlacement = ENTicksPlacement.None };
            dateLabel = new NLabel() { TextFill = new NColorFill(ThemeColors.DarkestGrey) };

            // The button docks left, the slider takes the centre, and the date label docks at the
            // top.
            bottomPanel.Add(playPauseButton, ENDockArea.Left);
            bottomPanel.Add(mediaTimeLine, ENDockArea.Center);
            bottomPanel.Add(dateLabel, ENDockArea.Top);

        }
        #endregion
    }
}
