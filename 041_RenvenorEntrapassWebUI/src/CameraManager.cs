/*
 * Runs the video panes of the UI: camera view models are grouped into HybridCamera objects in a
 * static list, and each group is started for live view, playback or replay. It also sends PTZ
 * moves, presets and speeds, and starts video exports, all through
 * ApplicationContext.Current.VideoService. Launch stores the recorder list that the PTZ, preset
 * and export methods search by IP address, so it has to run before them. An export downloads its
 * file with WebClient while a background loop probes the recorder over TCP. The loop runs until
 * the static Is_Server_Connected flag is cleared by the download-completed handler, by
 * FinishExacqExport or by a network-change handler. The outcome reaches the caller through
 * VideoExportCallback, which invokes the completion or error delegate stored when the export
 * started.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia;
using static Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia.Constant;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video;
using Exacq = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Renvenor;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video.PlayBack;
using Renvenor.Entrapass.Web.UI.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.VideoApi;
using Renvenor.Entrapass.Web.UI.VideoApi.Wrapper;
using Exception = System.Exception;
using Math = System.Math;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Holds state both per instance (recorder list, export callbacks) and statically (hybrid
    /// camera list, export id, recorder address, probe flag), so static state is shared by every
    /// instance.
    /// </summary>
    public class CameraManager : ICameraManager
    {
        #region Constants

        /// <summary>
        /// Longest wait, in milliseconds, for the TCP connect in TestConnection; a failover to the
        /// alternate address can make GetCamera block about twice this long.
        /// </summary>
        private const int TimeOutInMilliseconds = 5000;
        private const int StartDelayPercentage = 0;

        #endregion

        #region Static Fields
        /// <summary>
        /// Each entry groups the view models that play from one recorder address, except vendor "3"
        /// cameras, which Launch places one per entry.
        /// </summary>
        private static IList<HybridCamera> cameraList;
        /// <summary>
        /// Replaced by every Launch call and searched by IP address in the PTZ, preset and export
        /// methods.
        /// </summary>
        private List<DvrModel> dvrModelList;
        /// <summary>
        /// Rebuilt by Launch in playback mode from the recorders whose IP address and description
        /// match the selected cameras; GetMetadataCallbackAPI reads it, so it holds the last
        /// playback's recorders.
        /// </summary>
        private static IList<DvrModel> selectedDvrModelList;
        /// <summary>
        /// Loop condition of the background TCP probe that keeps an export method waiting;
        /// completion, finish and network-change handlers clear or reset it, and the probe sets it
        /// back to true when its loop ends.
        /// </summary>
        private static bool Is_Server_Connected = true;
        /// <summary>
        /// Set when the StartExacqExportVideo path gets an export id, and read by FinishExacqExport
        /// to build the finish request.
        /// </summary>
        private static string ExportId;
        /// <summary>
        /// Address of the recorder of the current StartExacqExportVideo export, which
        /// FinishExacqExport uses to find that recorder in the list again.
        /// </summary>
        private static string IpAddress;
        private (PtzMoveCommandType Command, PtzSpeedType Speed) lastPtzCommand;
        private static Dictionary<string, PtzSessionWrapper> ptzWrapperList;
        private bool IsDiagonalPtzCommand(PtzMoveCommandType command) =>
            command == PtzMoveCommandType.DiagonalDownLeft || command == PtzMoveCommandType.DiagonalDownRight
            || command == PtzMoveCommandType.DiagonalUpLeft || command == PtzMoveCommandType.DiagonalUpRight;

        /// <summary>
        /// Stored by each export start and invoked by VideoExportCallback; a newer export replaces
        /// them, so reports go to the latest caller's delegates.
        /// </summary>
        private System.Action exportVideoCompleted;
        private System.Action exportVideoError;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// cameraList is static, so creating an instance also replaces the camera list seen by
        /// every other instance.
        /// </summary>
        public CameraManager()
        {
            cameraList = new List<HybridCamera>();
            dvrModelList = new List<DvrModel>();
        }
        #endregion

        #region ICameraManager Members

        /// <summary>
        /// Raised from GetMetadataCallbackAPI inside Task.Run, so handlers run on a thread-pool
        /// thread, not on the caller's thread.
        /// </summary>
        public event EventHandler<CameraPlaybackEventsArgs> CameraEventsLoaded;

        public IPtzPreset CreatePtzPreset()
        {
            return new PtzPreset();
        }

        /// <summary>
        /// ipAddress serves only as a guard (empty means do nothing); the lookup goes by videoId.
        /// Every view model of the found group is marked not busy, because the whole group is
        /// stopped and removed, not just the one camera.
        /// </summary>
        public void ClearExistingCameras(string ipAddress, string videoId)
        {
            if (!string.IsNullOrEmpty(ipAddress))
            {
                var hybridCamera = Get(videoId);
                if (hybridCamera != null)
                {
                    hybridCamera.ViewModelList.ForEach(c => c.IsBusy = false);
                    hybridCamera.Stop(true);
                    if (hybridCamera.ViewModelList.Any(c => c.Id == videoId))
                    {
                        cameraList.Remove(hybridCamera);
                        hybridCamera = null;
                    }
                }
            }
        }

        /// <summary>
        /// Both export methods are started without await, so this returns once the export has
        /// begun; later results come through the callbacks. An exception thrown here before that
        /// point, such as a non-numeric DvrVendor or a file name shorter than three characters,
        /// calls the error delegate.
        /// </summary>
        public void ExportVideo(VideoCameraViewModel viewModel, System.Action exportVideoCompleted, System.Action exportVideoError)
        {
            try
            {
                VideoVendorType VendorType;
                VendorType = (VideoVendorType)int.Parse(viewModel.DvrVendor);
                // Runs the connection test, which may change the view model's address to the
                // alternate one and can block for the TCP timeout.
                VideoApi.CameraStructure cameraObject = GetCamera(viewModel);
                string checkExtension = string.Empty;

                if (VendorType == VideoVendorType.HDVR)
                {
                    // Takes the part after the last backslash and then the last dot, e.g.
                    // "C:\exports\clip.avi" gives "avi".
                    checkExtension = viewModel.ExportVideoFileName.Split('\\').Last().Split('.').Last();
                    if (checkExtension == "avi")
                    {
                        if (VendorType == VideoVendorType.NVR)
                            throw new FormatException("NVR");
                        cameraObject.VideoExportFormat = ((int)TVideoExportFormat.vexAVI).ToString();
                    }
                    else
                        cameraObject.VideoExportFormat = ((int)TVideoExportFormat.vexNative).ToString();

                }

                // Swaps the last three characters for a new extension, e.g. "clip.mp4" gives
                // "clip.avi" and "clip.bin"; a name with a longer or shorter extension keeps part
                // of it or loses part of the name.
                string aviDestinationPath = viewModel.ExportVideoFileName.Remove(viewModel.ExportVideoFileName.Length - 3, 3) + "avi";
                string nativeDestinationPath = viewModel.ExportVideoFileName.Remove(viewModel.ExportVideoFileName.Length - 3, 3) + "bin";
                cameraObject.FileNameAVI = aviDestinationPath;
                cameraObject.FileNameNative = nativeDestinationPath;
                cameraObject.FileExtensionAutoAdjust = "1";
                cameraObject.RetryNumberMax = "1";
                cameraObject.RetryDelay = "5000";
                cameraObject.ExportID = viewModel.Model.Id.ToString();
                // The format sent to the recorder is then taken from the extension of the download
                // path, with "zip" mapped to "ps_zip", e.g. "out.zip" gives "ps_zip" and "out.mp4"
                // gives "mp4".
                checkExtension = viewModel.ExportVideoFilePath.Split('\\').Last().Split('.').Last();
                cameraObject.VideoExportFormat = checkExtension.Replace("zip", "ps_zip");
                if (VendorType == VideoVendorType.HDVR)
                {
                    // For this vendor the recorder must match both the IP address and the server
                    // description; the NVR branch below matches on IP address only.
                    StartExacqExportVideo(dvrModelList.Where((s) => s.IpAddress == cameraObject.IPAddress && s.Description == cameraObject.DescriptionMatrixGraphic).FirstOrDefault(), cameraObject, exportVideoCompleted, exportVideoError, viewModel.ExportStartOADate, viewModel.ExportEndOADate, viewModel.ExportVideoFileName, viewModel.ExportVideoFilePath);
                }
                else if (VendorType == VideoVendorType.NVR)
                {
                    StartADExportVideo(dvrModelList.Where((s) => s.IpAddress == cameraObject.IPAddress).FirstOrDefault(), cameraObject, exportVideoCompleted, exportVideoError, viewModel.ExportStartOADate, viewModel.ExportEndOADate, viewModel.ExportVideoFileName, viewModel.ExportVideoFilePath);
                }
            }
            catch (Exception)
            {
                exportVideoError?.Invoke();
            }
        }

        /// <summary>
        /// Returns null when no recorder list is set or when the recorder reports a single entry
        /// with order -1, which stands for no presets.
        /// </summary>
        public async Task<IEnumerable<IPtzPreset>> GetADCameraPresetsAsync(int cameraId, string ipAddress)
        {
            List<IPtzPreset> presets = new List<IPtzPreset>();
            if (dvrModelList == null)
            {
                return null;
            }
            var dvr = GetFilteredDvr(ipAddress, VideoVendorType.NVR);
            PresetList presetlist = await ApplicationContext.Current.VideoService.GetADPTZPresetListCommands(dvr, cameraId, CancellationToken.None);
            // A lone preset without an order gets order "1" so the following order check and the
            // loop can treat it like the others.
            if (presetlist.Value.Count == 1 && presetlist.Value.FirstOrDefault().Order == null)
            {
                presetlist.Value.FirstOrDefault().Order = "1";
            }
            else if (presetlist.Value.Count == 1 && presetlist.Value.FirstOrDefault().Order.ToInt32() == -1)
            {
                return null;
            }
            foreach (PTZValue preset in presetlist.Value)
            {
                IPtzPreset Preset = new PtzPreset();
                // The displayed name is one more than the number, e.g. Text "0" gives Name "1" and
                // Number 0, so zero-based recorder presets show as one-based.
                Preset.Name = (Convert.ToInt32(preset.Text) + 1).ToString();
                Preset.Number = Convert.ToInt32(preset.Text);
                Preset.CopyNumber = 0;
                presets.Add(Preset);
            }
            return presets;

        }

        /// <summary>
        /// Gets the camera view model.
        /// </summary>
        /// <param name="videoId">The video id.</param>
        public VideoCameraViewModel GetCameraViewModel(string videoId)
        {
            if (!string.IsNullOrEmpty(videoId))
            {
                // Searches every group's view models, so it finds the camera whichever group it
                // was placed in.
                var hybridCamera = cameraList.FirstOrDefault(hc => hc.ViewModelList.Any(vm => vm.Id == videoId));
                if (hybridCamera == null)
                {
                    return null;
                }

                var viewModelList = hybridCamera.ViewModelList;
                // First cannot fail here, because the group was chosen for containing a view model
                // with this id.
                return viewModelList?.First(vm => vm.Id == videoId);
            }
            return null;
        }

        /// <summary>
        /// Blocks on the service call through .Result. The camera is matched by ExtraInfo, and each
        /// preset Id must be numeric for Convert.ToInt32.
        /// </summary>
        public IEnumerable<IPtzPreset> GetExacqCameraPresets(string cameraId, string ipAddress)
        {
            if (dvrModelList == null)
            {
                return null;
            }
            var selectedDvr = GetFilteredDvr(ipAddress, VideoVendorType.HDVR);
            var camera = selectedDvr.Cameras.FirstOrDefault(c => c.ExtraInfo == cameraId);
            var presetList = ApplicationContext.Current.VideoService.GetptzPresetAsync(selectedDvr, camera).Result.ToList();
            List<IPtzPreset> presets = new List<IPtzPreset>();
            foreach (var preset in presetList)
            {
                IPtzPreset Preset = new PtzPreset();
                Preset.Name = preset.Name;
                Preset.Number = Convert.ToInt32(preset.Id);
                Preset.CopyNumber = 0;
                presets.Add(Preset);
            }
            return presets;
        }

        /// <summary>
        /// Last time in ticks of the last buffered frame or NULL when there is no open camera for this video id.
        /// </summary>
        /// <param name="videoId">The ID of the cameraViewModel.</param>
        public double? GetLastBufferedFrame(string videoId) => Get(videoId)?.LastBufferedFrameTime;


        /// <summary>
        /// Builds a connection-tested camera structure for each view model and shifts the start
        /// time by the first camera's UTC delta. It then starts playback through Launch and, for
        /// vendor 1, requests event metadata for the same period.
        /// </summary>
        public bool GetPlaybackMetadata(IList<VideoCameraViewModel> cameraViewModelList, DateTime startDate, TimeSpan duration)
        {
            var cameraInfos = new CameraStructure[cameraViewModelList.Count];
            var dvrCameraModelIds = new List<string>();
            var dvrCameraIds = new List<string>();
            var selectedCameraInfo = new string[cameraViewModelList.Count, 2];
            for (var i = 0; i < cameraViewModelList.Count; i++)
            {
                ClearExistingCameras(cameraViewModelList[i].IpAddress, cameraViewModelList[i].Id);
                dvrCameraModelIds.Add(cameraViewModelList[i].CameraName);
                dvrCameraIds.Add(cameraViewModelList[i].ExtraInfo);
                selectedCameraInfo[i, 0] = cameraViewModelList[i].ExtraInfo;
                selectedCameraInfo[i, 1] = cameraViewModelList[i].IpAddress;
                cameraInfos[i] = GetCamera(cameraViewModelList[i]);
                // Only the first camera's delta is used for all cameras, e.g. delta 5 turns a
                // 14:00 start into 09:00.
                if (i == 0)
                {
                    var isSuccessful = double.TryParse(cameraInfos[0].DVRLocalTimeToUTCDelta, out var dvrLocalTimeToUtcDelta);
                    if (isSuccessful)
                    {
                        AdjustingPlaybackPeriod(ref startDate, ref duration, dvrLocalTimeToUtcDelta);
                    }

                    else return isSuccessful;
                }
            }
            // Launch gets the already shifted start date, and in playback mode it also fills
            // selectedDvrModelList, which the metadata search below reads.
            Launch(cameraViewModelList.ToList(), dvrModelList.ToList(), true, false, startDate, duration);
            if (cameraViewModelList.Count > 0 && cameraViewModelList[0].DvrVendor != null && int.Parse(cameraViewModelList[0].DvrVendor) == 1)
            {
                var dvrCameraIdsArray = dvrCameraIds.ConvertAll(int.Parse).ToArray();
                GetMetadataCallbackAPI(selectedCameraInfo, (startDate), startDate.Add(duration), dvrCameraModelIds.ToArray());
            }
            return true;
        }

        /// <summary>
        /// Matches the first group by IP address only, so other groups with the same address are
        /// left running.
        /// </summary>
        public void KillHybridCamera(string ipAdress)
        {
            var selectedH = cameraList.FirstOrDefault(c => c.IpAddress == ipAdress);
            if (selectedH != null)
            {
                selectedH.Stop(true);
            }
            cameraList.Remove(selectedH);
        }
        /// <summary>
        /// Reuses existing groups keyed by IP address unless replay is set; in that case all view
        /// models go into one new group. It then plays every group for live or playback, or only
        /// the new group for replay.
        /// </summary>
        public void Launch(IList<VideoCameraViewModel> cameraViewModelList, List<DvrModel> dvrModels, bool playback = false,
            bool replay = false, DateTime? startDate = null, TimeSpan? duration = null, bool isView = false)
        {
            // A view switch stops and drops every existing group before the new cameras are added.
            if (isView)
            {
                foreach (var camera in cameraList.ToList())
                {
                    if (camera != null)
                    {
                        camera.Stop(true);
                    }
                    cameraList.Remove(camera);
                }
            }
            // Stored before the empty-list return, so even an empty launch replaces the recorder
            // list.
            dvrModelList = dvrModels;
            if (cameraViewModelList == null || cameraViewModelList.Count == 0)
            {
                return;
            }

            HybridCamera objHybridCamera = null;
            // Each pane gets a new black image box before its old group is cleared.
            cameraViewModelList.ForEach(c => { c.Content = CreateVideoContent(); });
            cameraViewModelList.ForEach(c => { this.ClearExistingCameras(c.IpAddress, c.Id); });
            if (!replay)
            {
                // Vendor "3" cameras get one group each and are removed from the caller's list, so
                // the grouping and recorder selection below see only the other vendors.
                cameraViewModelList.Where(c => c.DvrVendor == "3").ToList().ForEach(
                    c =>
                    {
                        CreateNewHybridCamera(new List<VideoCameraViewModel>() { c });
                        cameraViewModelList.Remove(c);
                    });

                // objHybridCamera ends as the last group's camera; only the replay branch uses it.
                cameraViewModelList.GroupBy(vm => vm.IpAddress).ForEach(g => { objHybridCamera = GetHybridCamera(g); });
            }
            else
            {
                if (cameraViewModelList.Any())
                {
                    objHybridCamera = CreateNewHybridCamera(cameraViewModelList);
                }

                // Replay always runs as playback.
                playback = replay;
            }

            if (playback)
            {
                // Missing dates fall back to DateTime.MinValue and a zero duration.
                var adjustedStartDate = startDate ?? default(DateTime);
                var adjustedDuration = duration ?? default(TimeSpan);
                if (cameraViewModelList.Any())
                {
                    IEnumerable<string> selectedIpAddresses = cameraViewModelList.Select((s) => s.IpAddress).Distinct();
                    IEnumerable<string> selectedServerName = cameraViewModelList.Select((s) => s.ServerName).Distinct();
                    selectedDvrModelList = new List<DvrModel>();
                    dvrModelList.Where((s) => selectedIpAddresses.Contains(s.IpAddress) && selectedServerName.Contains(s.Description)).ForEach(s => selectedDvrModelList.Add(s));
                }
                if (replay)
                {
                    // Uses the delta of the replay group's first camera; when it does not parse,
                    // the negated local UTC offset is used, e.g. local UTC+2 gives -2.
                    var isSuccessful = double.TryParse(objHybridCamera.CameraInfoList[0].DVRLocalTimeToUTCDelta, out var dvrLocalTimeToUtcDelta);
                    if (!isSuccessful)
                    {
                        dvrLocalTimeToUtcDelta = -TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
                    }
                    adjustedStartDate = startDate ?? default(DateTime);
                    AdjustingPlaybackPeriod(ref adjustedStartDate, ref adjustedDuration, dvrLocalTimeToUtcDelta);
                    // Replay ends at the given time, e.g. start 10:00 with delta -2 becomes 12:00,
                    // and a 30-minute duration moves it back to 11:30.
                    adjustedStartDate = adjustedStartDate.Subtract(adjustedDuration);
                }

                cameraViewModelList.ForEach(vm => vm.CurrentPlaybackTime = adjustedStartDate);

                try
                {
                    if (replay)
                    {
                        objHybridCamera.Play(playback, dvrModels, replay, adjustedStartDate, adjustedDuration);
                    }
                    else
                    {
                        // Plays every group in the static list, including groups kept from earlier
                        // launches, so all panes follow the same period.
                        cameraList.ForEach(h => h.Play(playback, dvrModels, replay, adjustedStartDate, adjustedDuration));
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    cameraList.ForEach((h) =>
                    {
                        // PTZ controls are turned on for PTZ cameras before the group starts live
                        // play.
                        var result = h.ViewModelList.Where(c => c.CameraType == CameraTypeEnum.PTZ);
                        if (result == null)
                            return;

                        result.ForEach(vm =>
                        {
                            vm.EnablePTZControls = true;
                        });
                        h.Play(playback, dvrModels);
                    });
                }
                catch (Exception)
                {
                    // The first failing group ends the loop, so groups after it are not started.
                    ApplicationContext.Current.WindowManager.ShowError(SR.CommunicationError, SR.CouldNotConnectToServer);
                }
            }
        }

        /// <summary>
        /// Returns true only when the recorder accepts the move; for the HDVR vendor it blocks on
        /// MoveCameraAsync through .Result.
        /// </summary>
        public async Task<bool> MoveCamera(VideoCameraViewModel viewModel, string direction, string ipAddress)
        {
            var result = false;
            if (dvrModelList == null)
            {
                return result;
            }

            var DvrModel = dvrModelList.FirstOrDefault(dv => dv.IpAddress == ipAddress);
            // No recorder with this address (null) gives false, as no recorder list does.
            if (DvrModel?.DvrVendor != null)
            {
                   if (int.Parse(DvrModel.DvrVendor) == (int)VideoVendorType.HDVR)
                   {
                       result = ApplicationContext.Current.VideoService.MoveCameraAsync(DvrModel, viewModel.ExtraInfo, direction).Result;
                   }
                   else if (int.Parse(DvrModel.DvrVendor) == (int)VideoVendorType.NVR)
                   {
                       CameraDirection camDirection;
                       // A direction string that does not parse leaves camDirection at its default
                       // value, and that value is sent.
                       Enum.TryParse(direction, out camDirection);
                       // Sends a zero-based camera number and the speed rounded down, e.g. camera
                       // 3 at speed 2.8 becomes index 2 at speed 2; a reply of "1" counts as
                       // success.
                       string response = (await ApplicationContext.Current.VideoService.MoveADCamera(DvrModel, viewModel.CameraNumber - 1, camDirection, Convert.ToInt32(Math.Floor(viewModel.PtzSpeed)), CancellationToken.None)).Value;
                       if (response.ToString().Equals("1"))
                       {
                           result = true;
                       }
                   }
            }
            return result;
        }

        /// <summary>
        /// Forwards to the group that holds this view model; an unknown or empty id does nothing.
        /// </summary>
        public void Pause(int paneIndex, string videoId, bool changeCameraState = true, bool isReplay = false)
        {
            if (!string.IsNullOrEmpty(videoId))
            {
                var hybridCamera = Get(videoId);
                if (hybridCamera != null)
                {
                    hybridCamera.Pause(paneIndex, changeCameraState, isReplay);
                }
            }
        }

        /// <summary>
        /// For a real camera, mouse-over controls are hidden while it is busy, except in Replay
        /// mode; an Empty pane instead has its group stopped and removed.
        /// </summary>
        public void SetAsBusy(VideoCameraViewModel viewModel, bool isBusy)
        {
            if (viewModel.CameraType != CameraTypeEnum.Empty)
            {
                if (viewModel.IsBusy != isBusy)
                {
                    viewModel.IsBusy = isBusy;
                }

                if (isBusy && viewModel.Mode != CameraMode.Replay)
                {
                    viewModel.EnableMouseOverControls = false;
                    return;
                }

                viewModel.EnableMouseOverControls = true;
                return;
            }

            this.ClearExistingCameras(viewModel.IpAddress, viewModel.Id);
        }

        /// <summary>
        /// Blocks on the service call through .Result; when no HDVR recorder has this address, null
        /// is passed on to the service.
        /// </summary>
        public bool SetExacqCameraPreset(string cameraId, string preset, string ipAddress)
        {
            if (dvrModelList == null)
            {
                return false;
            }
            var dvr = GetFilteredDvr(ipAddress, VideoVendorType.HDVR);
            return ApplicationContext.Current.VideoService.SetptzPresetAsync(dvr, cameraId, preset).Result;
        }
        /// <summary>
        /// The vendor is read from the first group's first camera, not from the group found. For
        /// NVR outside Replay, every group seeks to the same time so that the panes stay in step;
        /// otherwise only the found group seeks.
        /// </summary>
        public void SetPlaybackOnThumbChange(string videoId, DateTime time, double position = 0)
        {
            var hybridCamera = Get(videoId);
            if (hybridCamera != null)
            {
                var cameraViewModelList = GetCameraViewModel(videoId);
                if (cameraList[0].CameraInfoList[0].Vendor != null && int.Parse(cameraList[0].CameraInfoList[0].Vendor) == (int)VideoVendorType.NVR)
                {
                    if (cameraViewModelList.Mode == CameraMode.Replay)
                    {
                        hybridCamera.SetPlaybackOnThumbChange(time, cameraViewModelList.Mode, position);
                    }
                    else
                    {
                        cameraList.ForEach(h => h.SetPlaybackOnThumbChange(time, cameraViewModelList.Mode, position));
                    }
                }
                else
                {
                    hybridCamera.SetPlaybackOnThumbChange(time, cameraViewModelList.Mode, position);
                }
            }
        }

        /// <summary>
        /// NVR groups all get the new speed; those calls are started through ForEach and not
        /// awaited. Other vendors update only the found group, and for HDVR the view model's timer
        /// is allowed to run again.
        /// </summary>
        public async Task SetPlaybackSpeed(VideoCameraViewModel viewModel, double speed, double currentTime)
        {
            var hybridCamera = Get(viewModel.Id);
            if (hybridCamera != null)
            {
                if (cameraList[0].CameraInfoList[0].Vendor != null && int.Parse(cameraList[0].CameraInfoList[0].Vendor) == (int)VideoVendorType.NVR)
                {
                    cameraList.ForEach(h => h.SetPlaybackSpeed(speed, viewModel.GetRelativePosition(currentTime)));
                }
                else
                {
                    var position = viewModel.GetRelativePosition(currentTime);
                    await hybridCamera.SetPlaybackSpeed(speed, position);
                    if ((int.Parse(viewModel.DvrVendor)) == (int)VideoVendorType.HDVR)
                    {
                        viewModel.AllowTimer = true;
                    }
                }
            }
        }

        /// <summary>
        /// Speeds for pan, tilt and zoom go as strings to the HDVR recorder at this address; a
        /// missing recorder or any exception gives false.
        /// </summary>
        public bool SetPtzSpeed(string cameraId, string pspeed, string tspeed, string zspeed, string ipAddress)
        {
            try
            {
                if (dvrModelList == null)
                {
                    return false;
                }
                var selectedDvr = GetFilteredDvr(ipAddress, VideoVendorType.HDVR);
                if (selectedDvr is null)
                {
                    return false;
                }
                var response = ApplicationContext.Current.VideoService.SetPtzSpeedAsync(selectedDvr, cameraId, pspeed, tspeed, zspeed).GetAwaiter()
                       .GetResult();
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Forwards the frame position to the group holding this view model.
        /// </summary>
        public void UpdateCameraFrame(VideoCameraViewModel videoCameraViewModel, double position, PlayBackViewModel model)
        {
            var hybridCamera = Get(videoCameraViewModel.Id);
            if (hybridCamera != null && videoCameraViewModel != null)
            {
                hybridCamera.UpdateCameraFrame(videoCameraViewModel, position, model);
            }
        }
        #endregion

        /// <summary>
        /// Builds the camera structure for the primary or the alternate address. For vendors other
        /// than HDVR it probes the TCP CommPort, and if the primary fails it retries once with the
        /// alternate; HDVR is marked connected without a probe.
        /// </summary>
        private CameraStructure TestConnection(VideoCameraViewModel viewModel, bool testAlternate)
        {
            var ipAddress = testAlternate ? viewModel.AlternateIpAddress : viewModel.IpAddress;
            var commPort = testAlternate ? viewModel.AlternateCommPort : viewModel.CommPort;
            var domainAddress = testAlternate ? viewModel.AlternateDomainAddress : viewModel.DomainAddress;
            var hasAlternateSecureConnection = testAlternate ? viewModel.AlternateSecureConnection : viewModel.SecureConnection;
            // In alternate mode the alternate comm port also serves as the IP port.
            var ipPort = testAlternate ? viewModel.AlternateCommPort : viewModel.IpPort;
            // This also writes the chosen address and ports back onto the view model, so after a
            // failover the view model keeps the alternate address.
            var camera = GetCameraStructure(viewModel, ipAddress, commPort, domainAddress, hasAlternateSecureConnection, ipPort);
            if (viewModel.DvrVendor != null && int.Parse(viewModel.DvrVendor) != (int)VideoVendorType.HDVR)
            {
                TcpClient tcpClient = new TcpClient();
                try
                {
                    var isValid = !string.IsNullOrEmpty(ipAddress) && commPort != null;
                    if (isValid)
                    {
                        var result = tcpClient.BeginConnect(ipAddress, (int) commPort, null, null);
                        // Waits up to TimeOutInMilliseconds for the connect; the wait result is
                        // the connection flag.
                        camera.isConnected = result.AsyncWaitHandle.WaitOne(TimeOutInMilliseconds);
                        if (camera.isConnected == false)
                        {
                            if (!testAlternate)
                            {
                                // The alternate result replaces this one; the alternate call
                                // itself never retries, so recursion stops there.
                                camera = TestConnection(viewModel, true);
                            }
                            else
                            {
                                return camera;
                            }
                        }

                        // EndConnect is called only when the connect completed.
                        if (tcpClient.Connected)
                        {
                            tcpClient.EndConnect(result);
                        }
                    }
                    // A missing address or port counts as not connected even though no probe ran.
                    camera.isConnected = isValid && camera.isConnected;
                }
                catch (Exception)
                {
                    // An exception during the probe rebuilds the structure from this attempt's
                    // values and marks it not connected.
                    camera = GetCameraStructure(viewModel, ipAddress, commPort, domainAddress, hasAlternateSecureConnection, ipPort);
                    camera.isConnected = false;
                }
            }
            else
            {
                camera.isConnected = true;
            }
            return camera;
        }

        /// <summary>
        /// Copies the chosen connection values onto the view model and returns them with the other
        /// fields as invariant-culture strings; a null IP port becomes "0".
        /// </summary>
        private CameraStructure GetCameraStructure(VideoCameraViewModel viewModel, string ipAddress, int? commPort, string domainAddress, string secureConnection, int? ipPort)
        {
            viewModel.IpAddress = ipAddress;
            viewModel.CommPort = commPort;
            viewModel.DomainAddress = domainAddress;
            viewModel.SecureConnection = secureConnection;
            viewModel.IpPort = ipPort;
            return new CameraStructure()
            {
                CameraIcon = viewModel.CameraIcon.ToStringInvariant(),
                CameraNumber = viewModel.CameraNumber.ToStringInvariant(),
                CameraState = viewModel.CameraState.ToStringInvariant(),
                CameraType = ((int)viewModel.CameraType).ToStringInvariant(),
                DVRLocalTimeToUTCDelta = viewModel.DvrLocalTimeToUtcDelta.ToStringInvariant(),
                DescriptionCamera = viewModel.CameraName.ToString(),
                DescriptionMatrixGraphic = viewModel.ServerName.ToString(),
                DescriptionPresetSequence = string.Empty,
                DomainName = domainAddress,
                IPAddress = ipAddress,
                CommPort = commPort.ToStringInvariant(),
                IPPort = ipPort.GetValueOrDefault().ToStringInvariant(),
                SecureConnection = secureConnection,
                LoginName = viewModel.LoginName.ToString(),
                Online = viewModel.Online.ToStringInvariant(),
                Password = viewModel.Password.ToString(),
                PkCamera = viewModel.Model.Id.ToStringInvariant(),
                Preset = "0",
                PresetCount = "0",
                Vendor = viewModel.DvrVendor.ToString(),
                WanMode = viewModel.WanMode.ToString(),
                Position = viewModel.PaneIndex.ToStringInvariant(),
                ExtraInfo = viewModel.ExtraInfo
            };
        }



        /// <summary>
        /// Gets the camera structure.
        /// </summary>
        private CameraStructure GetCamera(VideoCameraViewModel viewModel)
        {
            // Always tries the primary address first.
            return this.TestConnection(viewModel, false);
        }

        /// <summary>
        /// Adds view models not yet in the group, compared by reference, together with their camera
        /// structures, so ViewModelList and CameraInfoList stay aligned by index.
        /// </summary>
        private HybridCamera GetHybridCamera(IGrouping<string, VideoCameraViewModel> serverGroup)
        {
            var hybridCamera = cameraList.FirstOrDefault(hc => hc.IpAddress == serverGroup.Key);
            if (hybridCamera != null)
            {
                serverGroup.ForEach(vm =>
                {
                    if (!hybridCamera.ViewModelList.Exists(hvm => hvm == vm))
                    {
                        hybridCamera.ViewModelList.Add(vm);
                        hybridCamera.CameraInfoList.Add(GetCamera(vm));
                    }

                });
            }
            else
            {
                hybridCamera = CreateNewHybridCamera(serverGroup.ToList());
            }

            return hybridCamera;
        }

        /// <summary>
        /// The group takes its IP address from the first view model, so the list must not be empty;
        /// each view model is connection-tested while its structure is built.
        /// </summary>
        private HybridCamera CreateNewHybridCamera(IList<VideoCameraViewModel> viewModelList)
        {
            var hybridCamera = new HybridCamera()
            {
                ViewModelList = viewModelList.ToList(),
                CameraInfoList = viewModelList.Select(vm => GetCamera(vm)).ToList(),
                IpAddress = viewModelList[0].IpAddress
            };
            cameraList.Add(hybridCamera);

            return hybridCamera;
        }

        /// <summary>
        /// Returns a black, non-focusable image box that fills the pane.
        /// </summary>
        private NWidget CreateVideoContent()
        {
            NImageBox imageBox = new NImageBox();
            imageBox.AllowFocus = false;
            imageBox.VerticalPlacement = ENVerticalPlacement.Fill;
            imageBox.HorizontalPlacement = ENHorizontalPlacement.Fill;
            imageBox.BackgroundFill = new NColorFill(NColor.Black);
            NLabel label = new NLabel();
            label.AllowFocus = false;

            return imageBox;
        }

        /// <summary>
        /// Gets the hybrid camera.
        /// </summary>
        /// <param name="videoId">The video id.</param>
        private HybridCamera Get(string videoId)
        {
            if (!string.IsNullOrEmpty(videoId))
            {
                return cameraList.FirstOrDefault(hc => hc.ViewModelList.Any(vm => vm.Id == videoId));
            }
            return null;
        }

        /// <summary>
        /// Shifts the start back by the delta in hours; the duration is left as it is. For example,
        /// delta -5 moves 09:00 to 14:00.
        /// </summary>
        private void AdjustingPlaybackPeriod(ref DateTime startDate, ref TimeSpan duration, double utcDelta)
        {
            startDate = startDate.Subtract(TimeSpan.FromHours(utcDelta));
        }

        /// <summary>
        /// Reads selectedDvrModelList, so Launch in playback mode must have run first. Each
        /// metadata callback raises CameraEventsLoaded on a thread-pool task, and the method
        /// returns true whatever the search does.
        /// </summary>
        private bool GetMetadataCallbackAPI(string[,] selectedCameraInfo, DateTime startTime, DateTime endTime, string[] camerasNames)
        {
            VideoPlaybackMetadataWrapperAPI metadataWrapper = new VideoPlaybackMetadataWrapperAPI();
            metadataWrapper.VideoSearchMetadata(metadata =>
            {
                Task.Run(() =>
                {
                    this.CameraEventsLoaded?.Invoke(this, new CameraPlaybackEventsArgs(metadata, camerasNames));
                });
            }, selectedDvrModelList, selectedCameraInfo, startTime, endTime);
            return true;
        }

        #region Export Video
        /// <summary>
        /// Requests an export id, polls its status and downloads the file. It then waits on a TCP
        /// probe until the download or a network change clears Is_Server_Connected. A recorder with
        /// no ConnectedObject returns false without calling either delegate.
        /// </summary>
        private async Task<bool> StartExacqExportVideo(DvrModel dvrModel, CameraStructure cameraObject, Action exportVideoCompleted, Action exportVideoError, double startOADate, double endOADate, string ExportVideoFileName, string ExportVideoFilePath)
        {
            Uri HostURLPath = null;
            try
            {
                this.exportVideoCompleted = exportVideoCompleted;
                this.exportVideoError = exportVideoError;
                if (dvrModel.ConnectedObject == null)
                    return false;
                string startSearchTime;
                string endSearchTime;

                // OA dates plus the delta in hours become a "Z"-suffixed string, e.g. a 10:00
                // start with delta 5 is sent as 15:00.
                DateTime dt = DateTime.FromOADate(startOADate);
                dt = dt.AddHours(Convert.ToDouble(cameraObject.DVRLocalTimeToUTCDelta, CultureInfo.InvariantCulture));
                startSearchTime = dt.ToString("yyyy-MM-ddTHH:mm:ssZ");
                dt = DateTime.FromOADate(endOADate);
                dt = dt.AddHours(Convert.ToDouble(cameraObject.DVRLocalTimeToUTCDelta, CultureInfo.InvariantCulture));
                endSearchTime = dt.ToString("yyyy-MM-ddTHH:mm:ssZ");
                // The export name is the file name up to its first dot.
                var result = await ApplicationContext.Current.VideoService.GetVideoExportIDAsync(dvrModel, Convert.ToInt32(cameraObject.PkCamera), startSearchTime, endSearchTime, cameraObject.VideoExportFormat, ExportVideoFileName.Split('.')[0]);

                if (result.Success)
                {
                    // Stored statically so FinishExacqExport can close this export later.
                    ExportId = result.Export_Id;
                    IpAddress = dvrModel.IpAddress;
                    bool fetchingStatus = true;
                    int retry = 0;
                    // Status is polled until done. While progress is between 0 and 100 exclusive,
                    // polling repeats with no pause. A size of zero is retried five times, one
                    // second apart. A reply at 100 percent or a failed call ends the loop.
                    while (fetchingStatus)
                    {
                        var status = await ApplicationContext.Current.VideoService.GetVideoExportStatusAsync(dvrModel, new DvrCameraModel() { ExtraInfo = cameraObject.ExtraInfo, CameraDescription = cameraObject.DescriptionCamera, CameraState = Convert.ToInt32(cameraObject.CameraState), CameraNumber = Convert.ToInt32(cameraObject.CameraNumber), CameraType = Convert.ToInt32(cameraObject.CameraType), Id = Convert.ToInt32(cameraObject.ExtraInfo) }, result.Export_Id);
                        result.Success = status.Success;
                        result.Status = status.Status;
                        result.Size = status.Size;
                        result.Progress = status.Progress;
                        if (status.Success && status.Progress > 0 && status.Progress != 100)
                        {
                            continue;
                        }
                        else if (status.Success && status.Size > 0 && status.Progress == 100)
                        {
                            // A reply at 100 percent ends polling; one that is not a success
                            // status takes the error path below.
                            fetchingStatus = false;

                        }
                        else if (status.Success && status.Size == 0)
                        {
                            if (retry < 5)
                            {
                                System.Threading.Thread.Sleep(1000);
                                retry++;
                                continue;
                            }
                            else
                            {
                                fetchingStatus = false;
                            }
                        }
                        else if (!status.Success)
                        {
                            fetchingStatus = false;
                        }
                    }
                    // The file is downloaded only when the final status is success with a non-zero
                    // size.
                    if (result.Success && result.Size > 0 && result.Status == (int)VideoExportStatus.VIDEO_EXPORT_STATUS_SUCCESS)
                    {
                        WebClient WebClient = new WebClient();
                        WebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                        var temp = ((Exacq.DvrDto)dvrModel.ConnectedObject).ExacqHostUrl;
                        HostURLPath = new Uri(temp);
                        // Download URL built from the recorder's host URL and the export id.
                        var SourceURLPath = new Uri(temp + "/export.web?export=" + result.Export_Id + "&action=download");
                        // A network change finishes the export through myNetworkAddressChanged.
                        NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(myNetworkAddressChanged);
                        WebClient.DownloadFileAsync(SourceURLPath, ExportVideoFilePath);

                        // Keeps this method waiting by reconnecting to the recorder until the flag
                        // is cleared. The TcpClient constructor throws when it cannot connect, and
                        // that exception ends the loop through the catch.
                        await Task.Run(() =>
                        {
                            try
                            {
                                while (Is_Server_Connected)
                                {
                                    var tcpClient = new TcpClient(HostURLPath.Host, HostURLPath.Port);
                                    if (!tcpClient.Connected)
                                    {
                                        Is_Server_Connected = false;
                                        VideoExportCallback((int)VideoApiStatus.VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED, 0, 0);
                                    }
                                    tcpClient.Close();
                                }
                                // Sets the flag back after the loop so the next export's probe can
                                // run.
                                Is_Server_Connected = true;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    else
                    {
                        // Tells the recorder to finish this export, then reports the error.
                        var url = new Uri(((Exacq.DvrDto)dvrModel.ConnectedObject).ExacqHostUrl + "/export.web?export=" + ExportId + "&action=finish");
                        WebClient WebClient = new WebClient();
                        NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(myNetworkAddressChanged);
                        WebClient.DownloadString(url);
                        VideoExportCallback((int)VideoApiStatus.VERROR_VIDEO_EXPORT_FILE_NOTCREATED, 0, 0);
                    }

                }

                // Returns the success value of the last status reply.
                return result.Success;
            }
            catch (Exception)
            {
                FinishExacqExport(VideoApiStatus.VERROR_VIDEO_EXPORT_FILE_NOTCREATED);
                // No probe of this export runs to set the flag back, as after a network change.
                Is_Server_Connected = true;
                return false;
            }
        }

        /// <summary>
        /// Creates an export on the NVR recorder, downloads it with Basic authentication and waits
        /// on a TCP probe until the download or a network change clears the flag. It then destroys
        /// the export and returns true only if that succeeds.
        /// </summary>
        private async Task<bool> StartADExportVideo(DvrModel dvrModel, CameraStructure cameraObject, Action exportVideoCompleted, Action exportVideoError, double startOADate, double endOADate, string ExportVideoFileName, string ExportVideoFilePath)
        {
            Uri HostURLPath = null;
            string exportId = "";
            try
            {
                bool isVideoExportComplete = false;
                this.exportVideoCompleted = exportVideoCompleted;
                this.exportVideoError = exportVideoError;
                string startSearchTime;
                string endSearchTime;

                DateTime dt = DateTime.FromOADate(startOADate);
                dt = dt.AddHours(Convert.ToDouble(cameraObject.DVRLocalTimeToUTCDelta, System.Globalization.CultureInfo.InvariantCulture));
                startSearchTime = dt.ToString("yyyy-MM-ddTHH:mm:ssZ");
                dt = DateTime.FromOADate(endOADate);
                dt = dt.AddHours(Convert.ToDouble(cameraObject.DVRLocalTimeToUTCDelta, System.Globalization.CultureInfo.InvariantCulture));
                endSearchTime = dt.ToString("yyyy-MM-ddTHH:mm:ssZ");
                ExportResult response = await ApplicationContext.Current.VideoService.CreateExport(dvrModel, startSearchTime, endSearchTime, cameraObject.CameraNumber.ToInt32(), cameraObject.VideoExportFormat, CancellationToken.None);


                exportId = response.Value.ToString();
                if (!String.IsNullOrWhiteSpace(exportId))
                {
                    WebClient WebClient = new WebClient();
                    WebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(ADExportCompleted);
                    // The download URL comes from Constant.exportURL filled with the address,
                    // export id and port, plus the format as its extension; the asset URL serves
                    // only as the host and port that the probe connects to.
                    var url = string.Format(Constant.exportURL, dvrModel.IpAddress, exportId, dvrModel.IpPort) + "." + cameraObject.VideoExportFormat;
                    var assetPath = string.Format(Constant.nvrURL, dvrModel.IpAddress, dvrModel.IpPort);
                    var SourceURLPath = new Uri(url);
                    HostURLPath = new Uri(assetPath);
                    NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(myNetworkAddressChangedForAD);
                    // Basic credentials are "login:password", UTF-8 encoded and then Base64.
                    string svcCredentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(dvrModel.LoginName + ":" + dvrModel.Password));
                    WebClient.Headers.Add("Authorization", "Basic " + svcCredentials);
                    WebClient.DownloadFileAsync(SourceURLPath, ExportVideoFilePath);

                    await Task.Run(() =>
                    {
                        try
                        {
                            while (Is_Server_Connected)
                            {
                                var tcpClient = new TcpClient(HostURLPath.Host, HostURLPath.Port);
                                if (!tcpClient.Connected)
                                {
                                    Is_Server_Connected = false;
                                    VideoExportCallback((int)VideoApiStatus.VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED, 0, 0);
                                }
                                tcpClient.Close();
                            }
                            Is_Server_Connected = true;
                        }
                        catch (Exception)
                        {
                        }
                    });

                    //Function is used to destroy the export id once the video file is completely downloaded.
                    if (await DestroyADExport(dvrModel, exportId))
                    {
                        isVideoExportComplete = true;
                    }
                }
                else
                {
                    // An empty export id is reported as a file that was not created.
                    VideoExportCallback((int)VideoApiStatus.VERROR_VIDEO_EXPORT_FILE_NOTCREATED, 0, 0);
                    isVideoExportComplete = false;
                }
                return isVideoExportComplete;
            }
            catch (Exception)
            {
                // Destroy is started without await, even with an empty id, and the error is
                // reported at once.
                DestroyADExport(dvrModel, exportId);
                VideoExportCallback((int)VideoApiStatus.VERROR_VIDEO_EXPORT_FILE_NOTCREATED, 0, 0);
                return false;
            }
        }

        /// <summary>
        /// Executes when the NVR video export is complete.
        /// </summary>
        public void ADExportCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // An error or a cancelled download is reported as not created; otherwise the export
            // counts as complete.
            VideoExportCallback((int)(e.Error != null || e.Cancelled ? VideoApiStatus.VERROR_VIDEO_EXPORT_FILE_NOTCREATED : VideoApiStatus.VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED), 0, 0);
            // Ends the recorder's probe, after which the export is destroyed.
            Is_Server_Connected = false;
        }

        /// <summary>
        /// Download handler for the HDVR export path. FinishExacqExport sends the outcome and the
        /// finish request, and clearing the flag here also ends the probe when FinishExacqExport
        /// returned early.
        /// </summary>
        public void Completed(object sender, AsyncCompletedEventArgs e)
        {
            FinishExacqExport(e.Error != null || e.Cancelled ? VideoApiStatus.VERROR_VIDEO_EXPORT_FILE_NOTCREATED : VideoApiStatus.VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED);
            Is_Server_Connected = false;
        }

        /// <summary>
        /// The view model is not used; the current export is finished with the completed outcome,
        /// so the completion delegate runs.
        /// </summary>
        public void CancelVideoExport(VideoCameraViewModel viewModel)
        {
            FinishExacqExport();
        }

        /// <summary>
        /// Finds the recorder by the stored address, clears the flag to end the probe, reports the
        /// outcome and asks the recorder to finish the stored export id. Any exception is
        /// swallowed.
        /// </summary>
        public void FinishExacqExport(VideoApiStatus outcome = VideoApiStatus.VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED)
        {
            try
            {
                var dvr = dvrModelList.FirstOrDefault(s => s.IpAddress == IpAddress);
                if (dvr != null)
                {
                    if (dvr.ConnectedObject == null)
                        return;
                }
                Is_Server_Connected = false;
                VideoExportCallback((int)outcome, 0, 0);
                var url = new Uri(((Exacq.DvrDto)dvr.ConnectedObject).ExacqHostUrl + "/export.web?export=" + ExportId + "&action=finish");
                WebClient WebClient = new WebClient();
                WebClient.DownloadString(url);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The reply text is converted with ToBoolean; any exception gives false.
        /// </summary>
        private async Task<bool> DestroyADExport(DvrModel dvr, string exportId)
        {
            try
            {
                string response = (await ApplicationContext.Current.VideoService.DestroyExport(dvr, exportId, CancellationToken.None)).Value;
                return response.ToBoolean();
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Maps a status code to the stored delegates; Info and ExportID are not read. Each call
        /// invokes a delegate, so an export reported by several paths fires its delegate once per
        /// report.
        /// </summary>
        [AllowReversePInvokeCalls]
        public void VideoExportCallback(int Message, double Info, int ExportID)
        {

            VideoApiStatus message = (VideoApiStatus)Message;

            switch (message)
            {
                case VideoApiStatus.VERROR_VIDEO_EXPORT_FILE_NOTCREATED:
                    {
                        exportVideoError?.Invoke();
                        break;
                    }
                case VideoApiStatus.VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED:
                    {
                        exportVideoCompleted?.Invoke();
                        break;
                    }
                default:
                    {
                        // Other status codes are ignored.
                        break;
                    }
            }
        }
        /// <summary>
        /// Sends a preset command for the NVR recorder at this address; a reply of "1" is success.
        /// A blank reply to a delete shows an error dialog, and any other reply returns false
        /// without one.
        /// </summary>
        public async Task<bool> ADPresetOperation(CameraCommands cameraCommand, int cameraId, string ipAddress, int preset)
        {
            var result = false;
            if (dvrModelList == null)
            {
                return result;
            }
            var dvr = GetFilteredDvr(ipAddress, VideoVendorType.NVR);
            string setPreset = (await ApplicationContext.Current.VideoService.ADPTZPresetCommands(dvr, cameraCommand, cameraId, preset, CancellationToken.None)).Value;
            if (setPreset.Equals("1"))
            {
                result = true;
            }
            else if ((cameraCommand == CameraCommands.DeletePreset) && string.IsNullOrWhiteSpace(setPreset))
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.PresetNotDeleted);
            }
            return result;
        }
        /// <summary>
        /// Finishes the current HDVR export with the completed outcome, then sets the flag back to
        /// true so later probes can run.
        /// </summary>
        private void myNetworkAddressChanged(object sender, EventArgs e)
        {
            try
            {
                this.FinishExacqExport();
                CameraManager.Is_Server_Connected = true;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reports the NVR export as complete and sets the flag back to true; the export is not
        /// destroyed here.
        /// </summary>
        private void myNetworkAddressChangedForAD(object sender, EventArgs e)
        {
            VideoExportCallback((int)VideoApiStatus.VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED, 0, 0);
            CameraManager.Is_Server_Connected = true;
        }
        /// <summary>
        /// Returns the first recorder that matches both vendor and address, or null; a recorder
        /// whose vendor string is not numeric makes int.Parse throw.
        /// </summary>
        private DvrModel GetFilteredDvr(string ipAddress, VideoVendorType vendorType)
        {
            return dvrModelList.FirstOrDefault(dv => int.Parse(dv.DvrVendor) == (int)vendorType && dv.IpAddress == ipAddress);
        }
    }
}
