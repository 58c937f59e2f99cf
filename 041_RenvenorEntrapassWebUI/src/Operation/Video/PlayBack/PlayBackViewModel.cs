/*
 * Holds the state of a playback session built from the live video view model. It clones each
 * active camera into a playback camera and keeps the time window and current position as
 * observable properties. It also asks the camera manager for playback metadata and for seeks. The
 * playback state is derived from TimeMultiplier on each read. GetPlaybackMetadata needs
 * PlayBackCameraLayout to be assigned first, because a successful fetch repopulates it.
 */
using Renvenor.Entrapass.Web.UI.PlatformDependent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.PlayBack
{
    public class PlayBackViewModel : ViewModelBase
    {
        /// <summary>
        /// Sets the window to the hour ending at construction time and puts the current position at
        /// its start, as an OLE Automation date.
        /// </summary>
        public PlayBackViewModel(VideoViewModel videoViewModel)
        {
            StartDate = DateTime.Now.AddHours(-1);
            CurrentPlayBackTime = StartDate.ToOADate();
            Duration = TimeSpan.FromHours(1);

            VideoViewModel = videoViewModel;
            
            PlayBackCameraViewModelList = new List<VideoCameraViewModel>();

            TimeMultiplier = 0;

            // Each active live camera becomes a playback camera through the copy constructor and
            // InitializePlayBackCamera, keeping the live list's order.
            VideoViewModel.ActiveCameraViewModelList.ForEach(c =>
                                          {
                                              var newCameraViewModel = new VideoCameraViewModel(c);
                                              newCameraViewModel.InitializePlayBackCamera();
                                              PlayBackCameraViewModelList.Add(newCameraViewModel);
                                          });

            var index = 0;
            // Layout view models are paired with playback cameras by position, so the layout's
            // list must not be longer than PlayBackCameraViewModelList, or the indexer throws.
            VideoViewModel.CurrentLayoutControl.ViewModelList.ForEach(c =>
            {
                c.CopyProperties(PlayBackCameraViewModelList[index]);
                index++;
            });
        }

        public VideoViewModel VideoViewModel { get; set; }

        /// <summary>
        /// All camera from Layout Control
        /// </summary>
        public IList<VideoCameraViewModel> PlayBackCameraViewModelList { get; set; }
        
        public IEnumerable<VideoCameraViewModel> ActivePlayBackCameraControlList
        {
            get
            {
                return PlayBackCameraViewModelList.Where(p => p.CameraType != CameraTypeEnum.Empty);
            }
        }

        /// <summary>
        /// Uses the same filter as ActivePlayBackCameraControlList plus a DvrVendor string match of
        /// "3"; both lists are re-evaluated on each enumeration.
        /// </summary>
        public IEnumerable<VideoCameraViewModel> NvrPlaybackCameraViewModelList
        {
            get => this.PlayBackCameraViewModelList.Where(c => c.DvrVendor == "3" && c.CameraType != CameraTypeEnum.Empty);
        }
        
        public VideoCameraViewModel SingleCameraViewModel
        {
            get { return GetProperty<VideoCameraViewModel>(); }
            set { SetProperty(value); }
        }

        public AbstractCameraLayout PlayBackCameraLayout { get; set; }

        public NWidget PlayBackCameraLayoutWidget { get; set; }

        public bool IsFullScreen
        {
            get { return GetProperty(false); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Computed from TimeMultiplier on each read rather than stored.
        /// </summary>
        public VideoState PlaybackState
        {
            get { return this.GetPlaybackStateMathStyle(TimeMultiplier); }
        }

        #region Export
        public bool ShowExportFunctions
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        #endregion

        public double CurrentPlayBackTime
        {
            get => this.GetProperty<double>();
            set => this.SetProperty(value);
        }

        public double OptimizeCurrentPlayBackTime
        {
            get => this.GetProperty<double>();
            set => this.SetProperty(value);
        }

        public DateTime StartDate
        {
            get { return GetProperty<DateTime>(); }
            set { SetProperty(value); }
        }

        public TimeSpan Duration
        {
            get { return GetProperty<TimeSpan>(); }
            set { SetProperty(value); }
        }

        public string ErrorMessage
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public double TimeMultiplier
        {
            get { return GetProperty<double>(); }
            set { SetProperty(value); }
        }

        public bool JumpBack { get; set; }

        public bool JumpUp { get; set; }

        public double TimeMultiplierBeforeBack { get; set; }

        /// <summary>
        /// The sign and the magnitude come from the TimeMultiplier property, while the pause check
        /// uses the parameter. A magnitude m gives 1 &lt;&lt; ((int)log2 m + 1), plus 1 when the
        /// multiplier is negative. So 4 gives 1 &lt;&lt; 3 = 8, and -2 gives 4 + 1 = 5. Any
        /// multiplier whose integer part is 0, such as 0.5, yields Paused.
        /// </summary>
        private VideoState GetPlaybackStateMathStyle(double value)
        {
            VideoState playStatus = VideoState.Stopped;
            int multiple = 0;
            if (TimeMultiplier < 0)
            {
                multiple = 1;
            }
            playStatus = (VideoState)((1 << ((int)Math.Log(Math.Abs(TimeMultiplier), 2) + 1)) + multiple);
            if ((int)value == 0)
            {
                playStatus = VideoState.Paused;
            }
            return playStatus;
        }

        public void GetPlaybackMetadata()
        {
            try
            {
                // Only non-empty cameras are sent, together with the start converted to UTC and
                // the window duration.
                var isPlaybackSuccess = ApplicationContext.Current.CameraManager.GetPlaybackMetadata(PlayBackCameraViewModelList.Where(p => p.CameraType != CameraTypeEnum.Empty).ToList(), StartDate.ToUniversalTime(), Duration);

                if (isPlaybackSuccess)
                {
                    // Reset the playback layout
                    PlayBackCameraLayout.PopulateLayout();
                }
                else
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.VideoUnavailable);
                }

                // Busy flags are cleared after both success and failure results; a thrown
                // exception skips this step.
                ActivePlayBackCameraControlList.ForEach(c =>
                {
                    c.IsBusy = false;
                });
            }
            catch (Exception exception)
            {
                // Video API exceptions are absorbed, and a warning that opens options is shown
                // only when the vendor API is not installed. Any other exception is rethrown with
                // its original stack.
                var videoApiException = exception as IVideoApiException;
                if (videoApiException != null)
                {
                    if (videoApiException.Status == VideoApiStatus.VERROR_VENDOR_API_NOT_INSTALLED)
                    {
                        VideoViewModel.ShowWarningAndOpenOptions();
                    }
                    return;
                }
                
                throw;
            }
        }

        /// <summary>
        /// Returns the current position as a percentage of the window, or 0 at or before StartDate.
        /// With a 10:00 start, a one-hour duration and a position of 10:15, it gives 15 / 60 * 100
        /// = 25. Positions past the end of the window give values above 100.
        /// </summary>
        public double GetCurrentTimeLinePosition()
        {
            if (this.CurrentPlayBackTime > this.StartDate.ToOADate())
            {
                TimeSpan selectedDuration = DateTime.FromOADate(this.CurrentPlayBackTime) - this.StartDate;

                return selectedDuration.TotalMinutes / this.Duration.TotalMinutes * 100;
            }

            return 0;
        }

        /// <summary>
        /// Expects at least one live camera whose DvrVendor parses as an integer, since int.Parse
        /// throws otherwise. When the value is 1, the first live camera is seeked; otherwise the
        /// first active camera is, in both cases with 0 as the third argument.
        /// </summary>
        public void GetPlaybackOnThumbChange(DateTime time)
        {
            if (int.Parse(this.VideoViewModel.CurrentLiveCameraViewModelList.FirstOrDefault().DvrVendor) == 1)
            {
                ApplicationContext.Current.CameraManager.SetPlaybackOnThumbChange(this.VideoViewModel.CurrentLiveCameraViewModelList[0].Id, time, 0);
            }
            else
            {
                // Single Playback
                ApplicationContext.Current.CameraManager.SetPlaybackOnThumbChange(this.VideoViewModel.ActiveCameraViewModelList.FirstOrDefault().Id, time, 0);
            }
        }
    }
}
