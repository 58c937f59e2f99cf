/*
 * Drives a WPF video playback timeline for the selected camera: it tracks the camera's recording
 * range, works out the visible window around the current time for the chosen zoom, and keeps
 * slider and export ranges in seconds. The current time comes from the playback synchronizer when
 * one is given, or otherwise from the selected camera's own CurrentTime. Navigation commands shift
 * a running start time by one recording duration and publish the new search range through
 * ObserveNewPlaybackStartRequested. ObserveUpdateMarkerRequested fires whenever the visible window
 * is recomputed. Long-lived subscriptions go into the base Disposable, while per-camera ones are
 * kept separately and replaced on each camera change.
 */
using Indeed.Commands;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Video.Playback;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Extensions;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;


namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    public class VideoTimelineViewModel : ViewModelBase
    {
        /// <summary>
        /// Tells the camera handler whether it has run yet, so the first camera resets the slider
        /// selection and later ones only refresh the range.
        /// </summary>
        bool _firstLoad = false;

        /// <summary>
        /// Emits the start and end of the slot to load when the user navigates left or right;
        /// consumers subscribe through the public observable below.
        /// </summary>
        Subject<PlaybackSearchCriteria> newPlaybackStartRequested;
        public IObservable<PlaybackSearchCriteria> ObserveNewPlaybackStartRequested { get { return newPlaybackStartRequested; } }
        /// <summary>
        /// Signals that markers should be redrawn; raised at the end of UpdatePanel after the
        /// window and metadata timelines change.
        /// </summary>
        Subject<Unit> _updateMarkerRequested;
        public IObservable<Unit> ObserveUpdateMarkerRequested { get { return _updateMarkerRequested; } }
        readonly IObservable<ViewInfoViewModel> _selectedCameraObservable;
        readonly IObservable<bool> _areVideosLoading;
        readonly SaveFileDialog saveFileDialog = new SaveFileDialog();

        /// <summary>
        /// Holds the current camera's CurrentTime subscription so it can be disposed when another
        /// camera is selected.
        /// </summary>
        CompositeDisposable _selectedCameraDisposable;
        readonly IVideoPlaybackSynchronizer _synchronizer;

        public DateTime CameraStartTime
        {
            get { return GetValue(() => CameraStartTime); }
            set { SetValue(() => CameraStartTime, value); }
        }
        public DateTime CameraEndTime
        {
            get { return GetValue(() => CameraEndTime); }
            set { SetValue(() => CameraEndTime, value); }
        }
        public DateTime CurrentTime
        {
            get { return GetValue(() => CurrentTime); }
            set { SetValue(() => CurrentTime, value); }
        }

        public DateTime StartDescription
        {
            get { return GetValue(() => StartDescription); }
            set { SetValue(() => StartDescription, value); }
        }
        public DateTime EndDescription
        {
            get { return GetValue(() => EndDescription); }
            set { SetValue(() => EndDescription, value); }
        }
        public int MaximumSlider
        {
            get { return GetValue(() => MaximumSlider); }
            set { SetValue(() => MaximumSlider, value); }
        }
        public int MinimumSlider
        {
            get { return GetValue(() => MinimumSlider); }
            set { SetValue(() => MinimumSlider, value); }
        }
        public Double SelectedStart
        {
            get { return GetValue(() => SelectedStart); }
            set { SetValue(() => SelectedStart, value); }
        }
        public Double SelectedEnd
        {
            get { return GetValue(() => SelectedEnd); }
            set { SetValue(() => SelectedEnd, value); }
        }
        public int MaxExport
        {
            get { return GetValue(() => MaxExport); }
            set { SetValue(() => MaxExport, value); }
        }
        public ViewInfoViewModel SelectedCamera
        {
            get { return GetValue(() => SelectedCamera); }
            set { SetValue(() => SelectedCamera, value); }
        }
        public bool CanMoveSlider
        {
            get { return GetValue(() => CanMoveSlider); }
            set { SetValue(() => CanMoveSlider, value); }
        }

        /// <summary>
        /// Running start of the slot reached by left/right navigation; default(DateTime) means no
        /// navigation yet, so the next step starts from CameraStartTime.
        /// </summary>
        DateTime startTime;
        public TimelineZoomFactor ZoomLevel
        {
            get { return GetValue(() => ZoomLevel, () => TimelineZoomFactor.X1); }
            set { SetValue(() => ZoomLevel, value); }
        }
        public IEnumerable<DateTime> CurrentIntervals
        {
            get { return GetValue(() => CurrentIntervals, () => Enumerable.Empty<DateTime>()); }
            set { SetValue(() => CurrentIntervals, value); }
        }
        public ObservableCollection<VideoMetadataViewModel> MetadataTimelines
        {
            get { return GetValue(() => MetadataTimelines); }
            set { SetValue(() => MetadataTimelines, value); }
        }


        public VideoTimelineViewModel(IObservable<ViewInfoViewModel> selectedCameraObservable, IObservable<bool> areVideosLoading, IVideoPlaybackSynchronizer synchronizer)
        {
            _selectedCameraObservable = selectedCameraObservable;
            _areVideosLoading = areVideosLoading;
            _synchronizer = synchronizer;

            // Subjects and subscriptions are created first, so the SelectedStart and SelectedEnd
            // values set by InitProperties already update the descriptions.
            InitObservableProperties();
            InitProperties();
        }
        void InitObservableProperties()
        {
            newPlaybackStartRequested = new Subject<PlaybackSearchCriteria>();
            newPlaybackStartRequested.DisposeWith(Disposable);

            _updateMarkerRequested = new Subject<Unit>();
            _updateMarkerRequested.DisposeWith(Disposable);

            // With a synchronizer, its clock is the only time source; the per-camera subscription
            // below is skipped in that case.
            if (_synchronizer != null)
                _synchronizer.ObserveCurrentTime()
                .Do(t => AdjustTimeline(t))
                .Subscribe()
                .DisposeWith(Disposable);

            // The first two camera emissions are ignored; every later one rebuilds the panel for
            // the new camera.
            _selectedCameraObservable
                .Skip(2)
                .Subscribe(camera =>
                {
                    SelectedCamera = camera;
                    // UpdatePanel runs before the slider setup, so MaximumSlider is computed from
                    // the freshly set CameraStartTime and CameraEndTime.
                    UpdatePanel();
                    if (!_firstLoad)
                    {
                        // InitProperties also resets SelectedStart and SelectedEnd, whereas
                        // UpdateProperties keeps the user's selection and only adjusts the range.
                        InitProperties();
                        _firstLoad = true;
                    }
                    else
                    {
                        UpdateProperties();
                    }
                    // Disposing the previous camera's subscriptions stops an old camera from
                    // moving the timeline after the switch.
                    if (_selectedCameraDisposable != null)
                    {
                        _selectedCameraDisposable.Dispose();
                    }
                    _selectedCameraDisposable = new CompositeDisposable();

                    if (SelectedCamera != null && _synchronizer == null)
                        SelectedCamera
                            .ObserveProperty(() => SelectedCamera.CurrentTime)
                            .Do(t => AdjustTimeline(t))
                            .Subscribe()
                            .DisposeWith(_selectedCameraDisposable);

                    if (SelectedCamera != null && SelectedCamera.CameraInfo != null)
                    {
                        // Vendor text is parsed to the enum, falling back to Demo; Mips cameras
                        // get a fixed slider. When CameraInfo is null, CanMoveSlider keeps its
                        // previous value.
                        var isMips = SelectedCamera.CameraInfo.Vendor.ToEnum(VideoVendorType.Demo) == VideoVendorType.Mips;
                        CanMoveSlider = !isMips;
                    }
                })
                .DisposeWith(Disposable);

            this.ObserveProperty(() => SelectedStart)
                .Subscribe(start => UpdateStartDescription(start))
                .DisposeWith(Disposable);
            this.ObserveProperty(() => SelectedEnd)
                .Subscribe(end => UpdateEndDescription(end))
                .DisposeWith(Disposable);

            // The first emission is skipped; each later zoom change recomputes the visible window
            // and pauses playback.
            this.ObserveProperty(() => ZoomLevel)
                .Skip(1)
                .Subscribe(zoom =>
                {
                    UpdatePanel();
                    _synchronizer?.SetVideoState(VideoState.Paused);
                })
                .DisposeWith(Disposable);
        }

        //calculate if the slider should stay in the middle or not
        static Point GetStartAndFinishTimes(double position, int zoomLevel)
        {
            // Zoom levels of zero or below are treated as 1, which also avoids dividing by zero in
            // the edge width.
            if (zoomLevel <= 1)
                zoomLevel = 1;

            // The window spans 1/zoom of the recording, centred on position. For position 0.5 at
            // zoom 2: edge 0.25, window 0.25 to 0.75.
            double edge = 0.5 / zoomLevel;
            double start = position - edge;
            double end = position + edge;

            // A window that runs past the left edge is shifted right by the overflow. For position
            // 0.1 at zoom 4: start -0.025 and end 0.225 become 0 and 0.25.
            if (start < 0.0)
            {
                end += (start * -1.0);
                start = 0.0;

                if (end > 1)
                    end = 1.0;
            }
            else if (end > 1.0)
            {
                start -= end - 1.0;
                end = 1.0;

                if (start < 0.0)
                    start = 0;
            }

            // X carries the start fraction and Y the end fraction of the recording, both within 0
            // to 1.
            return new Point { X = start, Y = end };
        }

        //refreshes the stats shown in the panel
        void UpdatePanel()
        {
            // Nothing changes unless the camera has a start date and a duration, because both are
            // needed to place CurrentTime.
            if (SelectedCamera != null && SelectedCamera.StartDate != null && SelectedCamera.Duration != null)
            {
                var start = SelectedCamera.StartDate + SelectedCamera.StartTime;
                var end = (SelectedCamera.StartDate + SelectedCamera.StartTime) + SelectedCamera.Duration;

                var duration = (end.Value - start.Value).TotalMinutes; //Get the total number of minutes
                // Position is CurrentTime as a fraction of the recording. For a 60-minute
                // recording from 10:00 with CurrentTime 10:45 and zoom X4: position 0.75, window
                // 0.625 to 0.875, giving 10:37:30 to 10:52:30.
                var position = (CurrentTime - start.Value).TotalMinutes / duration; //Calculate the position with regards to the total number of minutes

                Point locals = GetStartAndFinishTimes(position, GetZoomMultiplier(ZoomLevel)); //Get start and end times of zoomed > 1 relative to position

                CameraStartTime = start.Value + TimeSpan.FromMinutes(duration * locals.X);
                CameraEndTime = start.Value + TimeSpan.FromMinutes(duration * locals.Y);
                
                // Each metadata timeline is given the same visible window, so it lines up with the
                // video timeline.
                MetadataTimelines.ForEach(m =>
                {
                    m.StartTime = CameraStartTime;
                    m.EndTime = CameraEndTime;
                });

                _updateMarkerRequested.OnNext(Unit.Default);
            }
        }

        //populates all the default settings when the playback is turned on 
        void InitProperties()
        {
            MinimumSlider = 0;
            // Slider range is the visible window length in whole seconds, matching the AddSeconds
            // used by the start and end descriptions.
            MaximumSlider = (int)CameraEndTime.ToUnixTime() - (int)CameraStartTime.ToUnixTime();
            // Export length is capped at 3599 seconds. A 90-minute window (5400) gives 3599, and a
            // 20-minute window gives 1200.
            MaxExport = MaximumSlider < 3599 ? MaximumSlider : 3599; // client can only export video that is less than 1 hour
            SelectedStart = 0;
            // The selection starts as the full exportable span from the window start.
            SelectedEnd = MaxExport;
        }

        //refreshes the values of some properties
        void UpdateProperties()
        {
            MaximumSlider = (int)CameraEndTime.ToUnixTime() - (int)CameraStartTime.ToUnixTime();

            var max = MaximumSlider < 3599 ? MaximumSlider : 3599; // client can only export video that is less than 1 hour
            // MaxExport is assigned only when it differs, which avoids a needless property change
            // notification.
            if (MaxExport != max)
            {
                MaxExport = max;
            }
        }


        //shows the human readable selected end time
        void UpdateEndDescription(Double end)
        {
            // Slider values are second offsets from CameraStartTime. A value of 120 shows
            // CameraStartTime plus two minutes.
            EndDescription = CameraStartTime.AddSeconds(end);
        }


        void UpdateStartDescription(Double start)
        {
            StartDescription = CameraStartTime.AddSeconds(start);
        }


        void RefreshZoomFactor(ZoomMode zoomMode)
        {
            // Stepping relies on adjacent enum values; the zoom commands disable themselves at X16
            // and X1, so the level stays within the mapped range.
            switch (zoomMode)
            {
                case ZoomMode.Increase:
                    ZoomLevel = ZoomLevel + 1;
                    break;
                case ZoomMode.Decrease:
                    ZoomLevel = ZoomLevel - 1;
                    break;
                default: throw new ArgumentOutOfRangeException("zoomMode");
            }
        }

        /// <summary>
        /// Turns the zoom enum into the divisor used by GetStartAndFinishTimes; any value other
        /// than X1, X2, X4, X8 or X16 throws.
        /// </summary>
        int GetZoomMultiplier(TimelineZoomFactor timelineZoomFactor)
        {
            switch (timelineZoomFactor)
            {
                case TimelineZoomFactor.X1:
                    return 1;
                case TimelineZoomFactor.X2:
                    return 2;
                case TimelineZoomFactor.X4:
                    return 4;
                case TimelineZoomFactor.X8:
                    return 8;
                case TimelineZoomFactor.X16:
                    return 16;
                default: throw new ArgumentOutOfRangeException("timelineZoomFactor");
            }
        }

        #region Commands
        /// <summary>
        /// sets the playback status to pause
        /// </summary>
        public ICommand PauseCameraCommand
        {
            get
            {
                // Does nothing when there is no synchronizer.
                return CommandProvider.Get("PauseCameraCommand", builder => builder
                    .Execute(() => _synchronizer?.SetVideoState(VideoState.Paused))
                    );
            }
        }

        /// <summary>
        /// updates the recording to play the loaded time
        /// </summary>
        public ICommand SetCameraPositionCommand
       {
            get
            {
                return CommandProvider.Get("SetCameraPositionCommand", builder => builder
                    .Execute<DateTime>(date => _synchronizer?.SetDesiredTime(date))
                );
            }
        }

        /// <summary>
        /// increase the zoom level
        /// </summary>
        public ICommand IncreaseZoomCommand
        {
            get
            {
                return CommandProvider.Get("IncreaseZoomCommand", builder => builder.Execute(() => RefreshZoomFactor(ZoomMode.Increase)).CanExecute(
                    this.ObserveProperty(() => ZoomLevel).StartWith(ZoomLevel).Select(zoom => zoom != TimelineZoomFactor.X16))
                    );
            }
        }

        /// <summary>
        /// decrease the zoom level
        /// </summary>
        public ICommand DecreaseZoomCommand
        {
            get
            {
                return CommandProvider.Get("DecreaseZoomCommand", builder => builder.Execute(() => RefreshZoomFactor(ZoomMode.Decrease)).CanExecute(
                    this.ObserveProperty(() => ZoomLevel).StartWith(ZoomLevel).Select(zoom => zoom != TimelineZoomFactor.X1))
                    );
            }
        }
        /// <summary>
        /// plays the recording of the previous timeslot
        /// </summary>
        public ICommand NavigateLeftCommand
        {
            get
            {
                return CommandProvider.Get("NavigateLeftCommand", builder => builder
                    .Execute(ViewOlderFeed)
                    .CanExecute(_areVideosLoading.CombineLatest(this.ObserveProperty(() => SelectedCamera).StartWith(SelectedCamera), (areLoading, camera) => !areLoading && camera != null)));
            }
        }

        /// <summary>
        /// plays the recording of the next timeslot
        /// </summary>
        public ICommand NavigateRightCommand
        {
            get
            {
                return CommandProvider.Get("NavigateRightCommand", builder => builder
                  .Execute(ViewNewerFeed)
                  .CanExecute(CanViewNewerFeed));
            }
        }

        /// <summary>
        /// can navigate to a newer recording which precede the selected item
        /// </summary>
        IObservable<bool> CanViewNewerFeed
        {
            get
            {
                // Re-evaluated when CameraEndTime or SelectedCamera changes, or when the loading
                // state changes. Reads the current property values each time rather than the
                // emitted ones.
                return this
                    .ObserveProperties(() => CameraEndTime, () => SelectedCamera).StartWith(Unit.Default)
                        .CombineLatest(_areVideosLoading, (unit, areLoading) => new
                        {
                            EndTime = CameraEndTime,
                            Duration = SelectedCamera != null ? SelectedCamera.Duration.GetValueOrDefault(TimeSpan.Zero) : TimeSpan.Zero,
                            AreVideoLoading = areLoading
                        })
                        .Select(result => SelectedCamera != null && !result.AreVideoLoading && result.EndTime.ToUniversalTime().AddMinutes(result.Duration.TotalMinutes) < DateTime.UtcNow);
            }
        }

        /// <summary>
        /// changes the playback to an older video based on the slider
        /// </summary>
        void ViewOlderFeed()
        {
            // C# precedence groups the fallback as (CameraStartTime - Duration) ??
            // CameraStartTime. With CameraStartTime 10:00 and Duration 30 minutes, the first press
            // gives 09:30 and the next gives 09:00.
            if (SelectedCamera.Duration.HasValue)
                startTime = (startTime != default(DateTime) ? startTime - SelectedCamera.Duration : CameraStartTime - SelectedCamera.Duration ?? CameraStartTime).Value;
            else
                startTime = startTime != default(DateTime) ? startTime : CameraStartTime;

            // Publishes the new range to subscribers; this view model does not load video itself.
            newPlaybackStartRequested.OnNext(BuildNewFeedSearch(startTime));
        }

        /// <summary>
        /// changes the playback to a newer video based on the slider
        /// </summary>
        void ViewNewerFeed()
        {
            // Mirror of ViewOlderFeed moving forward. From 10:00 with 30 minutes, presses give
            // 10:30 and then 11:00.
            if (SelectedCamera.Duration.HasValue)
                startTime = (startTime != default(DateTime) ? startTime + SelectedCamera.Duration : CameraStartTime + SelectedCamera.Duration ?? CameraStartTime).Value;
            else
                startTime = startTime != default(DateTime) ? startTime : CameraStartTime;

            newPlaybackStartRequested.OnNext(BuildNewFeedSearch(startTime));
        }
            
        PlaybackSearchCriteria BuildNewFeedSearch(DateTime newStartTime)
        {
            // End is start plus one duration. For 09:30 with 30 minutes the search covers 09:30 to
            // 10:00. Without a duration it falls back to CameraEndTime.
            DateTime endTime = SelectedCamera.Duration.HasValue ? newStartTime.AddMinutes(SelectedCamera.Duration.Value.TotalMinutes) : CameraEndTime;

            return new PlaybackSearchCriteria
            {
                StartTime = newStartTime,
                EndTime = endTime
            };
        }

        #endregion

        // dynamically update the current time as the user selects the playback or advances through the timeline
        void AdjustTimeline(DateTime currentTime)
        {
            // CurrentTime is always recorded, but the visible window is not recomputed here; that
            // happens in UpdatePanel on camera or zoom changes.
            CurrentTime = currentTime;

            if (SelectedCamera != null && SelectedCamera.StartDate != null)
            {
                // Playback is paused once the time leaves the visible window, but only when a
                // synchronizer exists.
                if ((currentTime > CameraEndTime || currentTime < CameraStartTime) && _synchronizer != null)
                {
                    _synchronizer.SetVideoState(VideoState.Paused);
                }
            }
        }

        double GetIntervalDuration()
        {
            // Average interval length in minutes. The division is done in double, so an empty
            // interval list gives infinity or NaN instead of an exception.
            return (CameraEndTime - CameraStartTime).TotalMinutes / CurrentIntervals.Count();
        }

        public void ResetExportPanel()
        {
            // Clearing startTime makes the next left or right navigation count from
            // CameraStartTime again.
            startTime = new DateTime();
       }

    }
}
