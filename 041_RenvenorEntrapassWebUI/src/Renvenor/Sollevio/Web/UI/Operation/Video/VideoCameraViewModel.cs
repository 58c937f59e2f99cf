/*
 * Holds the state of one camera pane: connection details, display flags, PTZ command buffering and
 * playback position math. The constructors pick an initializer from the model and mode, or copy
 * another instance. The current mode then steers pause, resume and teardown through the
 * application's CameraManager. Changing Id or tearing down calls ClearExistingCameras with the
 * current IpAddress and id, so the order of assignments matters. Playback positions come from
 * PlaybackMetada, whose setter caches the total covered event time that GetRelativePosition
 * divides by.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using Newtonsoft.Json;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;

    public class VideoCameraViewModel : ViewModelBase
    {
        private string id;
        /// <summary>
        /// Receives a command only after the same command and speed pair has already been buffered
        /// more than once; see QueuePTZCommands.
        /// </summary>
        private readonly Queue<(PtzMoveCommandType Command, PtzSpeedType Speed)> ptzCommandQueue = new Queue<(PtzMoveCommandType, PtzSpeedType)>();
        /// <summary>
        /// Collects repeated PTZ move requests; emptied entirely whenever one pair is promoted to
        /// the queue.
        /// </summary>
        private readonly IList<(PtzMoveCommandType Command, PtzSpeedType Speed)> ptzMoveCommandBuffer = new List<(PtzMoveCommandType, PtzSpeedType)>();
        private PlaybackMetadataForCamera playbackMetada;
        /// <summary>
        /// Length in milliseconds of the union of all metadata events, cached by the PlaybackMetada
        /// setter; 0 when there is no metadata.
        /// </summary>
        private int totalEventDuration;
        public bool AllowTimer = true;
        public DateTime? EventTime;

        /// <summary>
        /// A non-null model in Live mode is filled from the model. With any other mode
        /// InitializePlayBackCamera runs, which sets Mode to PlayBack even if Replay was requested.
        /// Without a model the pane starts empty in the requested mode.
        /// </summary>
        public VideoCameraViewModel(CameraTypeEnum cameraType = CameraTypeEnum.Default, DvrCameraModel model = null, CameraMode cameraMode = CameraMode.Live)
        {
            this.Model = model;
            this.ExportVideoErrorMessage = string.Empty;

            if (this.Model != null)
            {
                switch (cameraMode)
                {
                    case CameraMode.Live:
                        this.InitializeCamera();
                        break;

                    default:
                        this.InitializePlayBackCamera();
                        break;
                }
            }
            else
            {
                this.InitializeEmptyCamera(cameraMode);
            }
        }

        /// <summary>
        /// Copies through CopyProperties, keeping the source id; no handlers are attached to
        /// UnregisterPTZCommands yet, so the Mode assignment inside raises nothing.
        /// </summary>
        public VideoCameraViewModel(VideoCameraViewModel copy)
        {
            this.CopyProperties(copy);
        }

        /// <summary>
        /// Raised by the Mode setter when switching to PlayBack, before the new mode is stored.
        /// </summary>
        public event EventHandler<NEventArgs> UnregisterPTZCommands;

        #region Properties

        public DvrCameraModel Model
        {
            get => GetProperty<DvrCameraModel>();
            set => SetProperty(value);
        }

        public bool HasLaunched
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsPlaybackEnabled
        {
            get => GetProperty<bool>(() => this.ApplicationContext.SmartService.Operator.WebPlaybackVideo == AccessSimpleRights.Full);
            set => SetProperty(value);
        }

        public string ExtraInfo { get; set; }

        public string SampleContent
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public NWidget Content
        {
            get => GetProperty<NWidget>();
            set => SetProperty(value);
        }

        public bool IsTopPanelEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Reads the operator right on every access and cannot be set, unlike IsPlaybackEnabled.
        /// </summary>
        public bool IsVideoPlaybackAllow => ApplicationContext.Current.SmartService.Operator.WebPlaybackVideo == AccessSimpleRights.Full;

        public bool IsSelected
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string ServerName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CameraName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool EnableOnScreenDisplay
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool? IsContentVisible
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string ErrorMessage
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool EnableMouseOverControls
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool ShowMouseOverControls
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool ShowPlayBackControls
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool ShowFullScreenButton
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool EnablePTZControls
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool ShowPTZJoystick
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool ShowPTZControls
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public double PtzSpeed
        {
            get => GetProperty<double>();
            set => SetProperty(value);
        }

        public bool ShowMediaBar
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public DateTime? CurrentPlaybackTime
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public double CurrentPlaybackPosition
        {
            get => GetProperty<double>();
            set => SetProperty(value);
        }

        public TimeSpan? PlaybackDuration
        {
            get => GetProperty<TimeSpan?>();
            set => SetProperty(value);
        }

        public VideoState? PlaybackState
        {
            get => GetProperty<VideoState?>();
            set => SetProperty(value);
        }

        public bool IsBusy
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsCurrentFrameForSelectedCamera { get; set; }

        // playback export parameters
        public double ExportStartOADate { get; set; }
        public double ExportEndOADate { get; set; }
        public string ExportVideoFileName { get; set; }
        public string ExportVideoFilePath { get; set; }

        public string ExportVideoErrorMessage
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        #endregion

        #region CVideoData properties

        /// <summary>
        /// Replacing the id with a different non-empty value first asks CameraManager to clear the
        /// stream for the current IpAddress and the old id; assigning null or empty only stores it.
        /// InitializeEmptyCamera and CopyProperties write the field directly and so skip this call.
        /// </summary>
        public string Id
        {
            get => this.id;
            set
            {
                if (!string.IsNullOrEmpty(value) && (this.id != value))
                {
                    ApplicationContext.Current.CameraManager.ClearExistingCameras(this.IpAddress, this.Id);
                }

                this.id = value;
            }
        }

        public int CameraIcon { get; set; }

        public int CameraNumber { get; set; }

        public int CameraState { get; set; }

        public float? DvrLocalTimeToUtcDelta { get; set; }

        public string DomainAddress { get; set; }

        public string IpAddress { get; set; }

        public int? IpPort { get; set; }

        public int? CommPort { get; set; }

        public string SecureConnection { get; set; }

        public string AlternateDomainAddress { get; set; }

        public string AlternateIpAddress { get; set; }

        public int? AlternateIpPort { get; set; }

        public int? AlternateCommPort { get; set; }

        public string AlternateSecureConnection { get; set; }

        public string LoginName { get; set; }

        public bool Online { get; set; }

        public string Password { get; set; }

        public int? Preset { get; set; }

        public string DvrVendor { get; set; }

        public string DescriptionPresetSequence { get; set; } = string.Empty;

        public string WanMode { get; set; }

        public List<PresetItemViewModel> PresetCollection { get; set; }

        public CameraTypeEnum CameraType
        {
            get => GetProperty<CameraTypeEnum>();
            set => SetProperty(value);
        }

        public CameraScreenState ScreenState
        {
            get => GetProperty<CameraScreenState>();
            set => SetProperty(value);
        }

        public CameraMode Mode
        {
            set
            {
                // Handlers are told to drop PTZ commands before the mode changes; setting PlayBack
                // again while already in PlayBack raises the event again.
                if (value == CameraMode.PlayBack)
                {
                    this.UnregisterPTZCommands?.Invoke(this, null);
                }

                this.SetProperty(value);
            }

            get => GetProperty<CameraMode>();
        }

        public PlaybackMetadataForCamera PlaybackMetada
        {
            get => playbackMetada;
            set
            {
                // The field is stored first because CalculateTotalEventTime reads it; that call
                // also re-sorts Metadata by start time.
                playbackMetada = value;

                if (playbackMetada != null && playbackMetada.Metadata != null && playbackMetada.Metadata.Any())
                {
                    // Measuring up to the latest end time gives the full covered length, the
                    // denominator used by GetRelativePosition.
                    this.totalEventDuration = this.CalculateTotalEventTime(playbackMetada.Metadata.Max(m => m.EndOADateTime));
                }
                else
                {
                    totalEventDuration = 0;
                }
            }
        }

        public bool ReadjustSize { get; set; } = true;

        public int? PaneIndex { get; set; }

        public int CallNumber { get; set; }

        public int WaitingCount { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Requires Model to be non-null. PTZ cameras get an empty preset list and enabled PTZ
        /// controls; other types get a null list and disabled controls.
        /// </summary>
        public void InitializeCamera()
        {
            this.CameraNumber = this.Model.CameraNumber;
            this.CameraState = this.Model.CameraState;
            this.CameraIcon = this.Model.CameraIcon;
            this.CameraName = this.Model.CameraDescription;

            this.SampleContent = this.CameraName;

            this.CameraType = (CameraTypeEnum)this.Model.CameraType;
            this.PresetCollection = this.CameraType == CameraTypeEnum.PTZ ? new List<PresetItemViewModel>() : null;
            this.IsContentVisible = true;
            this.EnableMouseOverControls = true;
            this.EnablePTZControls = this.CameraType == CameraTypeEnum.PTZ;
            this.IsSelected = false;
            this.ShowPTZJoystick = false;
            this.ShowPTZControls = false;
            this.PtzSpeed = 50;
            this.ScreenState = CameraScreenState.Default;
            this.IsContentVisible = true;
            // Live does not raise UnregisterPTZCommands.
            this.Mode = CameraMode.Live;
            this.ExtraInfo = this.Model.ExtraInfo;
        }

        /// <summary>
        /// Tears down the current stream only when an id exists, then resets the pane to an empty
        /// placeholder. The id field is cleared directly, so the Id setter's clearing logic does
        /// not run.
        /// </summary>
        public void InitializeEmptyCamera(CameraMode cameraMode = CameraMode.Live)
        {
            if (!string.IsNullOrEmpty(this.id))
            {
                this.EndCamera();
            }

            this.IsBusy = false;
            this.id = string.Empty;
            this.SampleContent = string.Empty;
            this.PresetCollection = null;
            this.CameraType = CameraTypeEnum.Empty;
            this.EnableOnScreenDisplay = false;
            this.IsContentVisible = false;
            this.EnableMouseOverControls = false;
            this.EnablePTZControls = false;
            this.IsSelected = false;
            this.ShowMouseOverControls = false;
            this.IsTopPanelEnabled = true;
            this.ShowPTZJoystick = false;
            this.ShowPTZControls = false;
            this.PtzSpeed = 50;
            this.ScreenState = CameraScreenState.Default;
            this.Mode = cameraMode;
        }

        /// <summary>
        /// Unlike InitializeEmptyCamera, leaves id, presets and PtzSpeed unchanged and enables PTZ
        /// and mouse-over controls.
        /// </summary>
        public void InitializeDefaultCamera()
        {
            this.CameraType = CameraTypeEnum.Default;
            this.EnableOnScreenDisplay = false;
            this.EnableMouseOverControls = true;
            this.IsContentVisible = false;
            this.EnablePTZControls = true;
            this.IsSelected = false;
            this.ShowMouseOverControls = false;
            this.ShowPTZJoystick = false;
            this.IsTopPanelEnabled = true;
            this.Mode = CameraMode.Live;
            this.ShowPTZControls = false;
        }

        /// <summary>
        /// Setting Mode to PlayBack at the end raises UnregisterPTZCommands.
        /// </summary>
        public void InitializePlayBackCamera()
        {
            this.IsContentVisible = false;
            this.EnableMouseOverControls = false;
            this.EnablePTZControls = false;
            this.IsSelected = false;
            this.ShowPTZJoystick = false;
            this.ShowPTZControls = false;
            this.ShowMouseOverControls = false;
            this.ShowPlayBackControls = false;
            this.EnableOnScreenDisplay = false;

            this.Mode = CameraMode.PlayBack;
            this.ScreenState = CameraScreenState.Default;
        }

        /// <summary>
        /// Skips CameraManager only when playback is Stopped and both IpAddress and id are empty.
        /// Any exception from the clear call is swallowed.
        /// </summary>
        public void EndCamera()
        {
            if (!(this.PlaybackState == VideoState.Stopped && string.IsNullOrEmpty(this.IpAddress) && string.IsNullOrEmpty(this.id)))
            {
                try
                {
                    ApplicationContext.Current.CameraManager.ClearExistingCameras(this.IpAddress, this.id);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// PaneIndex defaults to 0 when unset. PlayBack and Replay both pause through
        /// CameraManager, Replay with an extra true flag. Live has no pause, so its stream is
        /// cleared instead and changeCameraState is not used. Any other mode does nothing.
        /// </summary>
        public void PauseCamera(bool changeCameraState = true)
        {
            var paneIndex = this.PaneIndex ?? 0;
            if (this.Mode == CameraMode.PlayBack) // there's a different function to CameraMode.Replay
            {
                ApplicationContext.Current.CameraManager.Pause(paneIndex, this.Id, changeCameraState);
            }
            else if (this.Mode == CameraMode.Replay)
            {
                ApplicationContext.Current.CameraManager.Pause(paneIndex, this.Id, changeCameraState, true);
            }
            else if (this.Mode == CameraMode.Live)
            {
                ApplicationContext.Current.CameraManager.ClearExistingCameras(this.IpAddress, this.id);
            }
        }

        /// <summary>
        /// Live mode does nothing. For PlayBack and Replay the state becomes IsPlaying. Only Replay
        /// with a non-null DvrVendor asks CameraManager to seek, using the current local time and
        /// the given position, or 0.0 when none is given.
        /// </summary>
        public void ResumeCamera(double? position = null)
        {
            if (this.Mode == CameraMode.PlayBack || this.Mode == CameraMode.Replay)
            {
                this.PlaybackState = VideoState.IsPlaying;
                if (this.DvrVendor != null)
                {
                    if (this.Mode == CameraMode.Replay)
                    {
                        ApplicationContext.Current.CameraManager.SetPlaybackOnThumbChange(this.id, DateTime.Now, position ?? 0.0);
                    }
                }
            }
        }

        /// <summary>
        /// With newCopy a fresh Guid becomes the id; otherwise the source id is reused. The field
        /// is written directly, so no stream is cleared. Content is deep-cloned, while Model and
        /// PresetCollection are shared references. PlaybackMetada, playback time and position,
        /// export settings and busy flags are not copied.
        /// </summary>
        public void CopyProperties(VideoCameraViewModel copy, bool newCopy = false)
        {
            this.id = newCopy ? Guid.NewGuid().ToString() : copy.Id;
            this.SampleContent = copy.SampleContent;
            this.ServerName = copy.ServerName;
            this.CameraName = copy.CameraName;
            this.EnableOnScreenDisplay = copy.EnableOnScreenDisplay;
            this.EnableMouseOverControls = copy.EnableMouseOverControls;
            this.IsContentVisible = copy.IsContentVisible;
            this.CameraType = copy.CameraType;
            this.EnablePTZControls = copy.EnablePTZControls;
            this.IsSelected = copy.IsSelected;
            this.ShowMouseOverControls = copy.ShowMouseOverControls;
            this.ShowPTZJoystick = copy.ShowPTZJoystick;
            this.ShowPTZControls = copy.ShowPTZControls;
            this.PtzSpeed = copy.PtzSpeed;
            this.CameraIcon = copy.CameraIcon;
            this.CameraNumber = copy.CameraNumber;
            this.CameraState = copy.CameraState;
            this.DvrLocalTimeToUtcDelta = copy.DvrLocalTimeToUtcDelta;
            this.DescriptionPresetSequence = copy.DescriptionPresetSequence;
            this.DomainAddress = copy.DomainAddress;
            this.IpAddress = copy.IpAddress;
            this.IpPort = copy.IpPort;
            this.CommPort = copy.CommPort;
            this.SecureConnection = copy.SecureConnection;
            this.AlternateDomainAddress = copy.AlternateDomainAddress;
            this.AlternateIpAddress = copy.AlternateIpAddress;
            this.AlternateCommPort = copy.AlternateCommPort;
            this.AlternateIpPort = copy.AlternateIpPort;
            this.AlternateSecureConnection = copy.AlternateSecureConnection;
            this.LoginName = copy.LoginName;
            this.Online = copy.Online;
            this.Password = copy.Password;
            this.Preset = copy.Preset;
            this.DvrVendor = copy.DvrVendor;
            this.WanMode = copy.WanMode;
            this.PresetCollection = copy.PresetCollection;
            this.ScreenState = copy.ScreenState;
            this.Model = copy.Model;
            this.ReadjustSize = copy.ReadjustSize;
            // Copying a PlayBack mode raises UnregisterPTZCommands to this instance's handlers.
            this.Mode = copy.Mode;
            this.Content = (NWidget)copy.Content?.DeepClone();
            this.PaneIndex = copy.PaneIndex;
            this.PlaybackState = copy.PlaybackState;
            this.ExtraInfo = copy.ExtraInfo;
        }

        /// <summary>
        /// Returns milliseconds of event coverage from the earliest event up to endOADate, counting
        /// overlaps once. Requires PlaybackMetada to be set. eventStart holds the furthest end
        /// reached so far. A separate event adds its full length, a partly overlapping one adds
        /// only the part past eventStart, and one nested in earlier coverage adds nothing. Example:
        /// events 10.0–10.1 and 10.05–10.2 with endOADate 10.15 give 8,640,000 + 8,640,000 −
        /// 4,320,000, about 12,960,000.
        /// </summary>
        public int CalculateTotalEventTime(double endOADate)
        {
            int totalMilliseconds = 0;
            double eventStart = 0;

            if (playbackMetada.Metadata == null)
            {
                return totalMilliseconds;
            }

            // The sorted list replaces Metadata, so other readers of the metadata see the new
            // order.
            playbackMetada.Metadata = playbackMetada.Metadata.OrderBy(m => m.StartOADateTime).ToList();
            for (int i = 0; i < playbackMetada.Metadata.Count; i++)
            {
                var eventInfo = playbackMetada.Metadata[i];
                // endOADate falls before this event, either in a gap or before the first event, so
                // the coverage so far is final.
                if (endOADate < eventInfo.StartOADateTime)
                {
                    return totalMilliseconds;
                }

                if (i == 0)
                {
                    totalMilliseconds += this.ConvertOADateToMilliseconds(playbackMetada.Metadata[0].EndOADateTime - playbackMetada.Metadata[0].StartOADateTime);
                    eventStart = playbackMetada.Metadata[0].EndOADateTime;
                }
                else
                {
                    if (eventInfo.StartOADateTime >= eventStart)
                    {
                        totalMilliseconds += this.ConvertOADateToMilliseconds(eventInfo.EndOADateTime - eventInfo.StartOADateTime);
                        eventStart = eventInfo.EndOADateTime;
                    }
                    else if (eventInfo.EndOADateTime > eventStart)
                    {
                        totalMilliseconds += this.ConvertOADateToMilliseconds(eventInfo.EndOADateTime - eventStart);
                        eventStart = eventInfo.EndOADateTime;
                    }
                }

                // endOADate lies inside this event, so the covered time beyond it, eventStart
                // minus endOADate, is taken back out.
                if ((endOADate >= eventInfo.StartOADateTime) && (endOADate <= eventInfo.EndOADateTime))
                {
                    return totalMilliseconds - this.ConvertOADateToMilliseconds(eventStart - endOADate);
                }
            }

            // endOADate is past every event, so the whole union is returned.
            return totalMilliseconds;
        }

        private int ConvertOADateToMilliseconds(double oaDate)
        {
            // OA dates count days, so a difference of 0.5 becomes 43,200,000 ms; any fraction of a
            // millisecond is truncated by the int cast.
            return (int)TimeSpan.FromDays(oaDate).TotalMilliseconds;
        }

        /// <summary>
        /// Gives the percentage of total coverage reached at start; for example 12,960,000 of
        /// 17,280,000 ms gives 75. With totalEventDuration 0 the double division yields infinity or
        /// NaN instead of throwing.
        /// </summary>
        public double GetRelativePosition(double start)
        {
            return 100d * this.CalculateTotalEventTime(start) / totalEventDuration;
        }

        /// <summary>
        /// Copies a camera record into this view model. Id is assigned before IpAddress, so when
        /// the id changes the setter clears the stream using the previous IpAddress.
        /// </summary>
        public void CopyVideoDataModelProperties(CVideoDataObject dataModel)
        {
            this.ExtraInfo = dataModel.ExtraInfo;
            this.SampleContent = dataModel.CameraName;
            this.CameraName = dataModel.CameraName;
            this.ServerName = dataModel.ServerName;
            this.EnablePTZControls = dataModel.IsPTZCamera;
            this.CameraType = dataModel.IsPTZCamera ? CameraTypeEnum.PTZ : CameraTypeEnum.Default;
            this.Id = dataModel.Id;
            this.CameraIcon = dataModel.CameraIcon;
            this.CameraNumber = dataModel.CameraNumber;
            this.CameraState = dataModel.CameraState;
            this.DvrLocalTimeToUtcDelta = dataModel.DvrLocalTimeToUtcDelta;
            this.DescriptionPresetSequence = dataModel.DescriptionPresetSequence;
            this.DomainAddress = dataModel.DomainAddress;
            this.IpAddress = dataModel.IpAddress;
            // Port strings that are not integers become null rather than failing.
            this.IpPort = int.TryParse(dataModel.IpPort, out int ipPort) ? ipPort : (int?)null;
            this.CommPort = int.TryParse(dataModel.CommPort, out int commPort) ? commPort : (int?)null;
            this.SecureConnection = dataModel.SecureConnection;
            this.AlternateDomainAddress = dataModel.AlternateDomainAddress;
            this.AlternateIpAddress = dataModel.AlternateIpAddress;
            this.AlternateIpPort = int.TryParse(dataModel.AlternateIpPort, out int alternateIpPort) ? alternateIpPort : (int?)null;
            this.AlternateCommPort = int.TryParse(dataModel.AlternateCommPort, out int alternateCommPort) ? alternateCommPort : (int?)null;
            this.AlternateSecureConnection = dataModel.AlternateSecureConnection;
            this.LoginName = dataModel.LoginName;
            this.Online = dataModel.Online;
            this.Password = dataModel.Password;
            // int.Parse throws FormatException on non-empty, non-numeric preset text.
            this.Preset = !string.IsNullOrEmpty(dataModel.Preset) ? int.Parse(dataModel.Preset) : (int?)null;
            this.DvrVendor = dataModel.DvrVendor;
            this.WanMode = dataModel.WanMode;
            this.Preset = !string.IsNullOrEmpty(dataModel.PresetIndex) ? int.Parse(dataModel.PresetIndex) : (int?)null;
            // Only the camera key and name are carried into the new Model.
            this.Model = new DvrCameraModel()
            {
                Id = dataModel.PkCamera,
                CameraDescription = dataModel.CameraName,
            };
            this.PresetCollection = this.CameraType == CameraTypeEnum.PTZ ? new List<PresetItemViewModel>() : null;
        }

        /// <summary>
        /// A command and speed pair reaches the queue only on its third call since the buffer was
        /// last cleared. Calls one and two are buffered, because counts 0 and 1 are not above 1.
        /// Call three sees count 2, so the pair is enqueued once and the whole buffer is emptied,
        /// including any other pairs.
        /// </summary>
        public void QueuePTZCommands(PtzMoveCommandType command, PtzSpeedType speed = PtzSpeedType.SlowSpeed)
        {
            const int bufferIterationCount = 1;
            lock (this.ptzMoveCommandBuffer)
            {
                if (this.ptzMoveCommandBuffer.Count(ptz => ptz.Command == command && ptz.Speed == speed) > bufferIterationCount)
                {
                    this.ptzCommandQueue.Enqueue((command, speed));
                    this.ptzMoveCommandBuffer.Clear();
                }
                else
                {
                    this.ptzMoveCommandBuffer.Add((command, speed));
                }
            }
        }

        /// <summary>
        /// Empties both the queue and the buffer, each under its own lock, so a partly buffered
        /// command needs three more calls to reach the queue.
        /// </summary>
        public void ClearPtzCommandQueue()
        {
            lock (this.ptzCommandQueue)
            {
                if (this.ptzCommandQueue.Count > 0)
                {
                    this.ptzCommandQueue.Clear();
                }
            }

            lock (this.ptzMoveCommandBuffer)
            {
                if (this.ptzMoveCommandBuffer.Count > 0)
                {
                    this.ptzMoveCommandBuffer.Clear();
                }
            }
        }

        public bool IsPTZCommandQueueEmpty()
        {
            lock (this.ptzCommandQueue)
            {
                return this.ptzCommandQueue.Count == 0;
            }
        }

        /// <summary>
        /// Requests a 900 by 500 image at quality 8 and blocks on Result until the service answers;
        /// a failed task surfaces as an AggregateException.
        /// </summary>
        public byte[] GetImageBytesFromSdk(DvrModel dvrModel, DvrCameraModel dvrCamera)
        {
            return this.ApplicationContext.VideoService.GetCameraImageAsync(dvrModel, dvrCamera,
                new CameraImageOptions
                {
                    Height = 500,
                    Width = 900,
                    Quality = 8
                }).Result.Image;
        }

        /// <summary>
        /// Forwards the DVR, camera numbers and date strings unchanged to the video service and
        /// returns its list.
        /// </summary>
        public async Task<List<VideoPlayBackMetaDataModel>> GetPlaybackMetadataFromSdk(DvrModel dvr, int[] camera, string startDate, string endDate)
        {
            return await this.ApplicationContext.VideoService.GetPlaybackMetadataAsync(dvr, camera, startDate, endDate);
        }

        #endregion
    }
}
