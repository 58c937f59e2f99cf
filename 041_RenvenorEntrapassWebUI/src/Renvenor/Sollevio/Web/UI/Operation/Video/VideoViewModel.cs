/*
 * Holds the state behind the video page: the cameras available from online recorders, the fixed
 * set of on-screen camera slots, the chosen grid layout and the header button states.
 * GetVideosAsync fills the camera catalogue from both recorder brands. GetDisplayView loads a
 * saved view and copies matching catalogue cameras into slots by position. AddViewAsync turns the
 * occupied slots back into a new saved view. Layout is recalculated from camera counts through
 * UpdateLayout, and GetViewArray maps it back to the stored ViewArray code. The slots are reused
 * in place and reset rather than replaced, so slot objects keep their identity across loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout;
using Renvenor.Entrapass.Web.UI.Resources;
using VideoViewQueryModel = Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.VideoViewModel;


namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    public class VideoViewModel : ViewModelBase
    {
        private Lazy<ControlBase> currentVideoLayoutControl;
        /// <summary>
        /// Slot list behind ActiveCameraViewModelList; entries are overwritten with CopyProperties
        /// and reset to empty cameras, never swapped, so its length fixes how many cameras can be
        /// shown.
        /// </summary>
        private List<VideoCameraViewModel> activeVideoCameraViewModelList;
        public VideoViewModel()
        {
            CameraLayout = CameraLayoutEnum.Camera1;
            CameraViewModelList = new List<VideoCameraViewModel>();
            activeVideoCameraViewModelList = new List<VideoCameraViewModel>();
            HeaderViewModel = new VideoHeaderViewModel();
        }

        /// <summary>
        /// Clones the catalogue and slot cameras and deep-clones the widget, but
        /// CurrentLayoutControl is shared by reference with the source.
        /// </summary>
        public VideoViewModel(VideoViewModel copy)
        {
            CameraViewModelList = new List<VideoCameraViewModel>();
            copy.CameraViewModelList.ForEach(c => CameraViewModelList.Add(new VideoCameraViewModel(c)));
            activeVideoCameraViewModelList = new List<VideoCameraViewModel>();
            // Runs the setter on the still-empty slot list, which sets CameraLayout to Camera1;
            // the real layout is restored from the copy two lines later.
            ActiveCameraViewModelList = new List<VideoCameraViewModel>();
            copy.ActiveCameraViewModelList.ForEach(c => activeVideoCameraViewModelList.Add(new VideoCameraViewModel(c)));
            CameraLayout = copy.CameraLayout;
            CurrentLayoutWidget = (NWidget)copy.CurrentLayoutWidget.DeepClone();
            CurrentLayoutControl = copy.CurrentLayoutControl;
        }

        public VideoHeaderViewModel HeaderViewModel { get; set; }
        public DisplayVideoViewModel DisplayVideoViewModel { get; set; }
        public List<DvrModel> DvrModelList { get; set; }
        public IEnumerable<VideoViewFieldModel> ViewFieldModelList { get; set; }
        public List<VideoCameraViewModel> CameraViewModelList { get; set; }

        public List<VideoCameraViewModel> ActiveCameraViewModelList
        {
            get => activeVideoCameraViewModelList;
            // Resets every current slot to an empty live camera, then copies the incoming cameras
            // into the first slots in order. Slots must already exist for each incoming camera, up
            // to 16, because it writes by index and never adds.
            set
            {
                activeVideoCameraViewModelList.ForEach(c => c?.InitializeEmptyCamera(CameraMode.Live));
                var index = 0;
                if (value.Count > 16)
                {
                    // Caps the input at 16, the largest layout; for example 20 cameras fill slots
                    // 0 to 15 and pick Camera16.
                    value = value.Take(16).ToList();
                }
                value.ForEach(c =>
                {
                    activeVideoCameraViewModelList[index].CopyProperties(c);
                    index++;
                });
                CameraLayout = UpdateLayout(value.Count);
            }
        }

        /// <summary>
        /// Builds a new list on each read, holding only slots that contain a real camera.
        /// </summary>
        public List<VideoCameraViewModel> CurrentLiveCameraViewModelList => ActiveCameraViewModelList.Where(c => c.CameraType != CameraTypeEnum.Empty).ToList();

        public CameraLayoutEnum CameraLayout
        {
            get => GetProperty<CameraLayoutEnum>();
            set => SetProperty(value);
        }
        public NWidget CurrentLayoutWidget
        {
            get => GetProperty<NWidget>();
            set => SetProperty(value);
        }

        public AbstractCameraLayout CurrentLayoutControl { get; set; }

        public async Task GetVideosAsync(CancellationToken cancellationToken)
        {
            try
            {
                var adDvrs = await ApplicationContext.VideoService.GetDvrListAsync(BrandType.Am, CancellationToken.None);
                var hdDvrs = await ApplicationContext.VideoService.GetDvrListAsync(BrandType.Hd, CancellationToken.None);

                var _adDvrs = adDvrs.ToList();
                // Keeps the vendor code only when it equals the NVR code; any other vendor on this
                // brand becomes the Unknown code. Both codes are stored as numeric strings.
                _adDvrs.ForEach(s => s.DvrVendor = s.DvrVendor != Convert.ToInt16(VideoVendorType.NVR).ToString() ? Convert.ToInt16(VideoVendorType.Unknown).ToString() : s.DvrVendor);
               
                var _hdDvrs = hdDvrs.ToList();
                // Same normalisation for the second brand, keeping only the HDVR code.
                _hdDvrs.ForEach(s => s.DvrVendor = s.DvrVendor != Convert.ToInt16(VideoVendorType.HDVR).ToString() ? Convert.ToInt16(VideoVendorType.Unknown).ToString() : s.DvrVendor);

                // Union removes duplicates according to DvrModel's equality before the lists are
                // merged.
                var joinDvrModels = _adDvrs.Union(_hdDvrs);
                DvrModelList = joinDvrModels.ToList();

                // Only online recorders contribute cameras. Each camera gets a fresh GUID and the
                // connection and login data of its recorder. Entries are appended, so a second
                // call adds the cameras again.
                DvrModelList.Where(m => m.Online).ForEach(d =>
                {
                    d.Cameras.ForEach(c =>
                    {
                        CameraViewModelList.Add(new VideoCameraViewModel((CameraTypeEnum)c.CameraType, c, CameraMode.Live)
                        {
                            Id = Guid.NewGuid().ToString(),
                            ServerName = d.Description,
                            DvrLocalTimeToUtcDelta = d.DvrLocalTimeToUtcDelta,
                            DomainAddress = d.DomainAddress,
                            IpAddress = d.IpAddress,
                            IpPort = d.IpPort,
                            CommPort = d.CommPort,
                            SecureConnection = d.SecureConnection,
                            AlternateDomainAddress = d.AlternateDomainAddress,
                            AlternateIpAddress = d.AlternateIpAddress,
                            AlternateIpPort = d.AlternateWebServicePort,
                            AlternateCommPort = d.AlternateCommPort,
                            AlternateSecureConnection = d.AlternateSecureConnection,
                            LoginName = d.LoginName,
                            Online = d.Online,
                            Password = d.Password,
                            DvrVendor = d.DvrVendor,
                            WanMode = d.WanMode,
                            ExtraInfo = c.ExtraInfo
                        });
                    });
                });
            }
            catch (Exception ex)
            {
                // An error whose message is exactly "SmartService Error" is swallowed, leaving
                // whatever was loaded before it. Any other exception is rethrown.
                if (ex.Message != @"SmartService Error")
                {
                    throw;
                }
            }
        }

        public async Task GetViewsAsync(CancellationToken cancellationToken)
        {
            try
            {
                var fieldsModels = await ApplicationContext.VideoService.GetVideoViewFieldModel(VideoViewExtraFieldType.DistributionGroup, CancellationToken.None);
                ViewFieldModelList = fieldsModels;
            }
            catch (Exception)
            {
                // Any failure leaves an empty list instead of null, so callers can enumerate it
                // directly.
                ViewFieldModelList = Enumerable.Empty<VideoViewFieldModel>();
            }
        }

        public async Task GetDisplayView(int viewId, CancellationToken cancellationToken)
        {
            DisplayVideoViewModel = await ApplicationContext.VideoService.GetDisplayViewAsync(viewId, cancellationToken);

            var temporalViewsList = new List<DisplayViewModel>();
            foreach (var view in DisplayVideoViewModel.Views)
            {
                // Drops a view only when an already-kept view has the same address, port,
                // description and extra info and that kept view's vendor is "1". Identical views
                // from other vendors are all kept.
                if (!temporalViewsList.Any(v => v.IpAddress == view.IpAddress && v.IPPort == view.IPPort && v.DescriptionMatrixGraphic == view.DescriptionMatrixGraphic && v.ExtraInfo == view.ExtraInfo && v.DvrVendor.Equals("1")))
                {
                    temporalViewsList.Add(view);
                }
            }
            DisplayVideoViewModel.Views = temporalViewsList;
            // ViewArray codes below 4 are square-grid codes, so the pane count is used; codes of 4
            // or more are taken as the count itself. For example ViewArray 7 gives Camera7, while
            // ViewArray 2 defers to PaneCount.
            var paneCount = DisplayVideoViewModel.ViewArray < 4 ? DisplayVideoViewModel.PaneCount : DisplayVideoViewModel.ViewArray;
            // Slots must be refilled before the layout changes so the new grid shows the loaded
            // cameras.
            UpdateCamerasInLayout();
            CameraLayout = UpdateLayout(paneCount);
        }

        public async Task<bool> DeleteViewAsync(int viewId, CancellationToken cancellationToken)
        {
            return await ApplicationContext.VideoService.DeleteViewAsync(viewId, cancellationToken);
        }

        public Task<bool> AddViewAsync(string primaryName, string secondaryName, CancellationToken cancellationToken = new CancellationToken())
        {
            // A blank secondary name falls back to the primary name.
            if (string.IsNullOrWhiteSpace(secondaryName) || string.IsNullOrEmpty(secondaryName))
            {
                secondaryName = primaryName;
            }
            var videoViews = new List<ViewModel>();
            var index = 0;
            // The index counts every slot, including empty ones, so each saved Position matches
            // its slot even when earlier slots are empty. Empty slots produce no entry.
            activeVideoCameraViewModelList.ForEach(c =>
            {
                if (c.CameraType != CameraTypeEnum.Empty)
                {
                    videoViews.Add(new ViewModel
                    {
                        Position = index,
                        ViewType = (int)ViewTypes.Live,
                        PkCamera = c.Model.Id,
                        Preset = 0,
                        Sequence = 0,
                        PkGraphic = 0,
                        HScroll = 0,
                        VScroll = 0,
                        Session = @"Pelreria.SmartLinkSDK.OperatorSession",
                        Id = -1,
                        State = DataComponentState.Added
                    });
                }
                index++;
            });
            var viewModel = new VideoViewQueryModel
            {
                PrimaryName = primaryName,
                SecondaryName = secondaryName,
                OnGraphicSize = GraphicSizes.Large,
                OnLiveVideoSize = GraphicSizes.Large,
                OnBorderStyle = false,
                OnAutoHideText = false,
                OnCameraZoomState = true,
                OnChromaDefault = false,
                OnDirectDraw = false,
                OnLumaDefault = false,
                OnMode = false,
                OnQualityDefault = 50,
                OnShowCameraControl = true,
                OnShowOverlay = true,
                OnShowMetrics = true,
                EnableAutoRefreshDelay = false,
                AutoRefreshDelay = 60,
                EnableVideoSequence = false,
                EnableDelayBeforeStart = false,
                DelayBeforeStart = 5,
                LiveDisplayDelay = 5,
                LiveDisplayPresetDelay = 10,
                LiveDisplaySequenceDelay = 20,
                GraphicDisplayDelay = 10,
                ViewArray = GetViewArray(),
                Session = @"Pelreria.SmartLinkSDK.OperatorSession",
                Id = 0,
                VideoViewID = 0,
                State = DataComponentState.Added,
                Vendor = Convert.ToInt32(activeVideoCameraViewModelList.FirstOrDefault(c => c.CameraType != CameraTypeEnum.Empty)?.DvrVendor),
                Views = videoViews
            };

            // Camera ids without a value are sent as 0.
            return ApplicationContext.VideoService.AddViewAsync(videoViews.Select(v => v.PkCamera ?? 0), viewModel, cancellationToken);
        }
        public void ShowWarningAndOpenOptions()
        {
            ApplicationContext.Current.WindowManager.ShowWarning(SR.InstallVideoDriversTitle,
                 SR.InstallVideoDrivers);
            // Clears the slots before the options tab opens.
            ClearCameras();
            ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OptionsMenu);
        }

        public void ClearCameras()
        {
            // Only the recorder of the first live camera is told to stop its hybrid camera.
            // Cameras from other recorders are just reset below.
            if (CurrentLiveCameraViewModelList.Any())
            {
                ApplicationContext.Current.CameraManager.KillHybridCamera(CurrentLiveCameraViewModelList
                    .FirstOrDefault().IpAddress);
            }

            ActiveCameraViewModelList.ForEach(c =>
            {
                c.IsBusy = false;
                // Every slot goes back to an empty live camera and stops showing busy.
                c.InitializeEmptyCamera(CameraMode.Live);
            });
        }

        private void UpdateCamerasInLayout()
        {
            // Empties and ends every slot before the new view is applied, so cameras from the
            // previous view do not stay on screen.
            activeVideoCameraViewModelList.ForEach(c =>
            {
                c.InitializeEmptyCamera(CameraMode.Live);
                c.EndCamera();
            });
            // Header actions are enabled only when the view has cameras; adding views and playback
            // also depend on the operator's rights.
            if (DisplayVideoViewModel.Views.Count != 0)
            {
                HeaderViewModel.IsAddViewEnabled = ApplicationContext.Current.SmartService.Operator.VideoViewRight.HasFlag(AccessExtendedRights.Add);
                HeaderViewModel.IsFullScreenEnabled = true;
                HeaderViewModel.IsOnScreenDisplayEnabled = true;
                HeaderViewModel.IsPlayBackEnabled = ApplicationContext.Current.SmartService.Operator.WebPlaybackVideo == AccessSimpleRights.Full;
            }
            else
            {
                HeaderViewModel.IsAddViewEnabled = false;
                HeaderViewModel.IsFullScreenEnabled = false;
                HeaderViewModel.IsOnScreenDisplayEnabled = false;
                HeaderViewModel.IsPlayBackEnabled = false;
            }

            DisplayVideoViewModel.Views.ForEach(v =>
            {
                // A catalogue camera matches only on both camera id and recorder address.
                // Unmatched views leave their slot empty.
                var modelObject = CameraViewModelList.FirstOrDefault(c => c.Model.Id == v.PkCamera && c.IpAddress == v.IpAddress);
                if (modelObject != null)
                {
                    // Position indexes straight into the slot list, so it must be below the slot
                    // count.
                    activeVideoCameraViewModelList[v.Position].CopyProperties(modelObject);
                    activeVideoCameraViewModelList[v.Position].EnableOnScreenDisplay = HeaderViewModel.IsOnScreenDisplayChecked;
                }
            });

            // Numbers cameras per recorder address in slot order. For example, slots with
            // addresses A, B, A give the A cameras pane 0 and 1 and the B camera pane 0.
            CurrentLiveCameraViewModelList
                .GroupBy(c => c.IpAddress)
                .ForEach(g =>
                {
                    var index = 0;
                    g.ForEach(c =>
                    {
                        c.PaneIndex = index;
                        index++;
                    });
                });
        }

        private CameraLayoutEnum UpdateLayout(int count)
        {
            // Picks the smallest layout that fits the count: 0 or 1 gives Camera1, 5 gives
            // Camera6, 11 gives Camera13, and anything above 13 gives Camera16.
            return count <= 1 ? CameraLayoutEnum.Camera1 :
                   count <= 4 ? CameraLayoutEnum.Camera4 :
                   count <= 6 ? CameraLayoutEnum.Camera6 :
                   count <= 7 ? CameraLayoutEnum.Camera7 :
                   count <= 8 ? CameraLayoutEnum.Camera8 :
                   count <= 9 ? CameraLayoutEnum.Camera9 :
                   count <= 10 ? CameraLayoutEnum.Camera10 :
                   count <= 13 ? CameraLayoutEnum.Camera13 :
                   CameraLayoutEnum.Camera16;
        }

        private int GetViewArray()
        {
            switch (CameraLayout)
            {
                case CameraLayoutEnum.Camera1:
                    return 0;
                case CameraLayoutEnum.Camera4:
                case CameraLayoutEnum.Camera9:
                case CameraLayoutEnum.Camera16:
                    // Square grids store the square root of the enum's numeric value minus one, so
                    // a value of 9 yields 2. These codes stay below 4, which is how GetDisplayView
                    // tells them from the direct counts 6 to 13.
                    return (int)Math.Sqrt((int)CameraLayout) - 1;
                case CameraLayoutEnum.Camera6:
                    return 6;
                case CameraLayoutEnum.Camera7:
                    return 7;
                case CameraLayoutEnum.Camera8:
                    return 8;
                case CameraLayoutEnum.Camera10:
                    return 10;
                case CameraLayoutEnum.Camera13:
                    return 13;
                default:
                    return 1;
            }
        }

        public bool ValidateEnablePlayback()
        {
            if (ApplicationContext.Current.SmartService.Operator.WebPlaybackVideo == AccessSimpleRights.Full)
            {
                // Playback needs all live cameras to share one address and server name pair. With
                // no live cameras the distinct count is 0, so it returns false.
                return CurrentLiveCameraViewModelList.Select(vm => new { vm.IpAddress, vm.ServerName }).Distinct().Count() == 1;
            }
            return false;
        }
    }
}
