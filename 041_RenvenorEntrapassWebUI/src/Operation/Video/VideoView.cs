/*
 * Builds the operation tab that shows live video. A header, side bar and content control all share
 * one VideoViewModel that starts with 16 empty camera slots. When built with an id, the view
 * stores the request in VideoOptions and waits for the side bar's CameraDataLoaded event. It then
 * opens that one camera or display view a single time and unsubscribes. Pause clears the live
 * cameras and Resume relaunches every non-empty slot in Live mode, while Cancel empties and ends
 * all slots. Full screen hides the header and side bar, and RestoreView shows them again.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using Nevron.Nov.DataStructures;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
    using Renvenor.Entrapass.Web.UI.Analytics;
    using Renvenor.Entrapass.Web.UI.Operation.Video.PlayBack;
    using Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent;
    using Renvenor.Entrapass.Web.UI.Operation.Video.VideoHeader;
    using Renvenor.Entrapass.Web.UI.Operation.Video.VideoSideBar;
    using Renvenor.Entrapass.Web.UI.PlatformDependent;
    using Renvenor.Entrapass.Web.UI.Resources;
    using Renvenor.Entrapass.Web.UI.Tabs;

    public class VideoView : TabViewBase
    {
        #region Constants

        public const string NVRVendorNumber = "3";
        public const int TimeOutPeriod = 21;

        #endregion

        #region Fields

        private VideoViewModel viewModel;
        private VideoHeaderControl headerControl;
        private VideoSideBarControl sideBarControl;
        private VideoContentControl contentControl;

        #endregion

        #region Constructors

        /// <summary>
        /// The view model must exist before the controls, because each control receives it in its
        /// constructor.
        /// </summary>
        public VideoView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Video))
        {
            IsScrollable = false;

            InitializeViewModel();
            InitializeControls();
            InitializeComponents();
            Help = GetHelpFilePath.VideosView;
        }

        /// <summary>
        /// Chaining to this() first guarantees sideBarControl exists before the handler is
        /// attached.
        /// </summary>
        public VideoView(
            int id,
            CameraMode cameraMode = CameraMode.Live,
            DateTime? eventTime = null,
            CVideoDataObject.DataType dataType = CVideoDataObject.DataType.Camera) : this()
        {
            VideoOptions = new VideoOptions
            {
                Id = id,
                CameraMode = cameraMode,
                EventTime = eventTime,
                DataType = dataType
            };

            sideBarControl.CameraDataLoaded += SideBarControl_CameraDataLoaded;
        }

        #endregion

        #region Properties

        public VideoViewModel ViewModel => viewModel;

        public VideoOptions VideoOptions { get; set; }

        public VideoSideBarControl VideoSideBarControl => sideBarControl;
        
        public bool IsOnScreenDisplayChecked => viewModel.HeaderViewModel.IsOnScreenDisplayChecked;

        public List<VideoCameraViewModel> ActiveVideoCameraViewModelList
            =>  viewModel.CurrentLiveCameraViewModelList;
        #endregion

        #region Methods

        private void InitializeViewModel()
        {
            viewModel = new VideoViewModel();

            // Pre-fills exactly 16 slots, each an empty Live camera. The handler below relies on
            // FirstOrDefault finding at least one slot.
            for (int i = 0; i < 16; i++)
                viewModel.ActiveCameraViewModelList.Add(
                    new VideoCameraViewModel(CameraTypeEnum.Empty, null, CameraMode.Live));
        }

        private void InitializeControls()
        {
            CreateControl(() => headerControl = new VideoHeaderControl(viewModel));
            CreateControl(() => sideBarControl = new VideoSideBarControl(viewModel));
            CreateControl(() => contentControl = new VideoContentControl(viewModel));

            // Playback opens on a new VideoViewModel constructed from the current one, pushed onto
            // the navigation stack.
            headerControl.PlayBackClick += (o, e) =>
            {
                Navigation.PushView(() => ViewManager.Create(
                    () => new PlayBackView(new VideoViewModel(viewModel))));
            };

            // Every slot is switched to FullScreen before the surrounding widgets are collapsed.
            headerControl.FullScreenClick += (o, e) =>
            {
                viewModel.ActiveCameraViewModelList.ForEach(c =>
                {
                    c.ScreenState = CameraScreenState.FullScreen;
                });

                SetFullScreenVideoCameraContent();
            };
        }

        /// <summary>
        /// Applies VideoOptions once camera data is available. For a Camera request, the matching
        /// camera is shown in a single-camera layout, or a Replay modal is opened. For a View
        /// request, the display view with that id is loaded. Cameras are then launched and the
        /// layout populated even when no camera matched the id.
        /// </summary>
        private async void SideBarControl_CameraDataLoaded(object sender, EventArgs e)
        {
            if (VideoOptions == null)
                return;

            switch (VideoOptions.DataType)
            {
                case CVideoDataObject.DataType.Camera:
                {
                    // Matches on the model's Id; null means the id is not in the loaded list and
                    // no camera state is changed.
                    var vm = viewModel.CameraViewModelList.FirstOrDefault(c => c.Model.Id == VideoOptions.Id);
                
                    if (vm != null)
                    {
                        vm.Mode = VideoOptions.CameraMode;
                        vm.PlaybackState = VideoState.IsPlaying;
                        vm.PaneIndex = 0;
                        
                        if (VideoOptions.CameraMode == CameraMode.Replay)
                        {
                            // In Replay mode the camera is shown in the modal and not copied into
                            // a slot.
                            await VideoReplayModalView.Show(VideoOptions.Id, CameraMode.Replay, VideoOptions.EventTime, false);
                        }
                        else
                        {
                            vm.CurrentPlaybackTime = VideoOptions.EventTime;
                            viewModel.CameraLayout = CameraLayoutEnum.Camera1;
                            // Copies the found camera into the first of the 16 slots after
                            // switching to the one-camera layout.
                            viewModel.ActiveCameraViewModelList.FirstOrDefault().CopyProperties(vm, false);
                        }
                    }
                }
                    break;

                case CVideoDataObject.DataType.View:
                {
                    // Loads the stored display view by id, which fills the current live camera
                    // list that the loop below stamps.
                    await viewModel.GetDisplayView(VideoOptions.Id, CancellationToken);

                    if (VideoOptions.EventTime.HasValue)
                    {
                        foreach (var model in viewModel.CurrentLiveCameraViewModelList)
                            model.EventTime = VideoOptions.EventTime;
                    }
                }
                    break;
            }
            
            LaunchCameras(viewModel.CurrentLiveCameraViewModelList);
            viewModel.CurrentLayoutControl.PopulateLayout();

            // Clearing the options and detaching the handler means the request is applied only
            // once per constructed view.
            VideoOptions = null;
            sideBarControl.CameraDataLoaded -= SideBarControl_CameraDataLoaded;
        }

        /// <summary>
        /// Each slot is reset to an empty Live camera and ended before the base cancellation runs.
        /// </summary>
        public override void Cancel(bool recreateToken = false)
        {
            viewModel.ActiveCameraViewModelList.ForEach(c =>
            {
                c.InitializeEmptyCamera(CameraMode.Live);
                c.EndCamera();
            });

            base.Cancel(recreateToken);
        }

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            // The Where query is deferred, so it is evaluated again when LaunchCameras calls
            // ToList.
            var activeCameraList = viewModel.ActiveCameraViewModelList.Where(c => c.CameraType != CameraTypeEnum.Empty);

            // Resume the cameras
            activeCameraList.ForEach(c =>
            {
                c.Mode = CameraMode.Live;
                c.EnableOnScreenDisplay = IsOnScreenDisplayChecked;
                // Each hybrid camera at this address is killed before the relaunch below, and the
                // on-screen display follows the header's checked state.
                ApplicationContext.Current.CameraManager.KillHybridCamera(c.IpAddress);
            });

            // Any exception from launching or laying out is discarded here, so this block does not
            // throw out of Resume.
            try
            {
                LaunchCameras(activeCameraList);
                viewModel.CurrentLayoutControl.PopulateLayout();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Starts the given cameras with the view model's DVR models. Two IVideoApiException
        /// statuses get handling: a missing vendor API shows a warning and opens options, and an
        /// unsupported vendor shows a warning and empties every slot whose DvrVendor is "0". Other
        /// video statuses are absorbed, and any other exception is rethrown.
        /// </summary>
        private void LaunchCameras(IEnumerable<VideoCameraViewModel> activeCameraList)
        {
            try
            {
                ApplicationContext.Current.CameraManager.Launch(
                    activeCameraList.ToList(),
                    viewModel.DvrModelList.ToList());
            }
            catch (Exception ex)
            {
                var videoEx = ex as IVideoApiException;
                if (videoEx != null)
                {
                    if (videoEx.Status == VideoApiStatus.VERROR_VENDOR_API_NOT_INSTALLED)
                    {
                        viewModel.ShowWarningAndOpenOptions();
                    }
                    else if (videoEx.Status == VideoApiStatus.VERROR_VENDOR_NOT_SUPPORTED)
                    {
                        ApplicationContext.Current.WindowManager.ShowWarning(
                            SR.VideoNotSupported,
                            SR.VideoNotSupported);

                        // The Any check guarantees FirstOrDefault finds a camera, so IpAddress is
                        // not read from null. Only the first such camera's address is killed.
                        if(viewModel.CurrentLiveCameraViewModelList.Any(c => c.DvrVendor == "0"))
                            ApplicationContext.Current.CameraManager.KillHybridCamera(
                                viewModel.CurrentLiveCameraViewModelList.
                                    FirstOrDefault(c => c.DvrVendor == "0").
                                    IpAddress);

                        // The check above scans the live list, while this reset covers all 16
                        // active slots.
                        viewModel.ActiveCameraViewModelList.ForEach(c =>
                        {
                            if (c.DvrVendor == "0")
                            {
                                c.IsBusy = false;
                                c.InitializeEmptyCamera(CameraMode.Live);
                            }
                        });
                    }
                    
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Clears each live camera by address and id after the base pause. Resume relaunches the
        /// non-empty slots.
        /// </summary>
        public override void Pause()
        {
            base.Pause();

            // Kill the cameras to save traffic
            viewModel.CurrentLiveCameraViewModelList.ForEach(c =>
            {
                ApplicationContext.Current.CameraManager.ClearExistingCameras(c.IpAddress, c.Id);
            });
        }

        public void SetFullScreenVideoCameraContent()
        {
            // These are the same header and side-bar widgets that RestoreView makes visible again.
            GetTopWidget().Visibility = ENVisibility.Collapsed;
            GetLeftSideBarWidget().Visibility = ENVisibility.Collapsed;

            contentControl.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Center;
            contentControl.GetWidget().VerticalPlacement = ENVerticalPlacement.Center;

            new NEventArgs(NEvent.ChangedCategoryEvent, contentControl.GetWidget());
            // Runs the override below, so the content control recomputes its layout before fading
            // out.
            OnLayoutUpdated();
            contentControl.FadeOut();
        }

        public async Task RefreshViewListBox()
        {
            await sideBarControl.PopulateViewListBox(true);
        }

        /// <summary>
        /// Undoes full screen: content is visible only in non-empty slots, and the content control
        /// returns to top-left placement.
        /// </summary>
        public void RestoreView()
        {
            viewModel.ActiveCameraViewModelList.ForEach(c =>
            {
                c.IsContentVisible = c.CameraType != CameraTypeEnum.Empty;
                c.ScreenState = CameraScreenState.Default;
            });

            sideBarControl.GetWidget().Visibility = ENVisibility.Visible;
            headerControl.GetWidget().Visibility = ENVisibility.Visible;

            contentControl.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Left;
            contentControl.GetWidget().VerticalPlacement = ENVerticalPlacement.Top;
        }

        /// <summary>
        /// The parameter hides the field, hence this.viewModel. The comparison is by reference, so
        /// a model not in the slot list is still selected while every slot is deselected.
        /// </summary>
        public void SelectCamera(VideoCameraViewModel viewModel)
        {
            var models = this.viewModel.ActiveCameraViewModelList.Where(vm => viewModel != vm);

            viewModel.IsSelected = true;
            models.ForEach(c => c.IsSelected = false);
        }

        /// <summary>
        /// Also resets the content control to top-left placement, as RestoreView does.
        /// </summary>
        public void EnableHeaderButtons(bool enable)
        {
            headerControl.EnableHeaderButtons(enable);
            contentControl.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Left;
            contentControl.GetWidget().VerticalPlacement = ENVerticalPlacement.Top;
        }

        #region Overrides

        /// <summary>
        /// Keeps the content control's layout in step with every layout pass of the tab.
        /// </summary>
        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            contentControl.UpdateLayout();
        }

        /// <summary>
        /// Public entry point for callers outside the view to force the same layout refresh.
        /// </summary>
        public void LayoutUpdate()
        {
            OnLayoutUpdated();
        }
        
        /// <summary>
        /// These three overrides place the content, header and side-bar controls in the tab's
        /// center, top and left areas.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return contentControl.GetWidget();
        }

        public override NWidget GetTopWidget()
        {
            return headerControl.GetWidget();
        }

        public override NWidget GetLeftSideBarWidget()
        {
            return sideBarControl.GetWidget();
        }
        
        #endregion

        private void InitializeComponents()
        {
        }

        #endregion
    }
}
