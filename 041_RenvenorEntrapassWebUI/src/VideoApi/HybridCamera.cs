/*
 * Drives the video library for the cameras of one recorder address and routes its callbacks to the
 * view models in ViewModelList. Play either launches the live wrapper, or launches the playback
 * wrapper plus a metadata search over startDate to startDate plus duration, keeping that duration
 * for later speed changes. The wrappers are created on first use and reused until Stop with a full
 * release drops them. Frame callbacks map a pane index to a view model (by list order for live, by
 * PaneIndex for playback), and ShowFrame turns the status or pixels into that model's error
 * message or image. Pause, seek and speed calls act only on the playback wrapper and skip it when
 * none has been launched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video.PlayBack;
using Renvenor.Entrapass.Web.UI.VideoApi.Wrapper;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    /// <summary>
    /// The cameras of one recorder address shown through the video library: a live view, or a
    /// playback with the search of its recorded periods. The library reports each pane's frames and
    /// statuses through the callbacks; they go to the pane's camera view model.
    /// </summary>
    public class HybridCamera : CameraBase
    {
        /// <summary>
        /// Created with OnLiveFrame as its callback on the first live Play.
        /// </summary>
        private VideoWrapperLive liveWrapper;
        private VideoWrapperPlayback playbackWrapper;
        private VideoMetadataWrapperPlayback metadataWrapper;
        /// <summary>
        /// Length of the last playback period, used by SetPlaybackSpeed to turn milliseconds into
        /// percent of the period.
        /// </summary>
        private TimeSpan playbackDuration;

        public List<VideoCameraViewModel> ViewModelList { get; set; }

        public string IpAddress { get; set; }

        /// <summary>
        /// Recorder time (OLE date) of the last playback frame received; null before the first.
        /// </summary>
        public double? LastBufferedFrameTime { get; private set; }

        public override void Play(bool playback, List<DvrModel> dvrModels, bool replay = false, DateTime startDate = new DateTime(), TimeSpan duration = new TimeSpan())
        {
            // Every model stays busy until a callback for its pane reaches ShowFrame, which clears
            // the flag even for an error status.
            ViewModelList.ForEach(vm => vm.IsBusy = true);
            if (playback)
            {
                playbackDuration = duration;
                // Reused across plays unless Stop with a full release has set it to null.
                playbackWrapper ??= new VideoWrapperPlayback(OnPlaybackFrame);
                // The period ends at startDate plus duration: a 30-minute duration from 10:00
                // plays 10:00 to 10:30.
                playbackWrapper.Launch(CameraInfoList, startDate, startDate.Add(duration));
                ViewModelList.ForEach(vm => vm.PlaybackState = VideoState.IsPlaying);

                // The metadata search covers the same period and reports its results through
                // OnMetadata.
                metadataWrapper ??= new VideoMetadataWrapperPlayback();
                metadataWrapper.VideoSearchMetadataCreateHandle(OnMetadata);
                metadataWrapper.StartMetadataSearch(CameraInfoList, startDate, startDate.Add(duration));
            }
            else
            {
                liveWrapper ??= new VideoWrapperLive(OnLiveFrame);
                liveWrapper.Launch(CameraInfoList);
            }
        }

        public override void Stop(bool fullRelease)
        {
            if (playbackWrapper != null)
            {
                // Each distinct pane is stopped on the wrapper's handle before the wrapper is
                // released.
                PaneIndexes().ForEach(pane => VideoWrapperPlayback.VideoPlaybackStop(playbackWrapper.VideoHandle, pane));
                playbackWrapper.Release(fullRelease);
            }
            metadataWrapper?.StopMetadataSearch();
            liveWrapper?.Release(fullRelease);
            // Without a full release the wrapper objects are kept, and the next Play launches them
            // again.
            if (fullRelease)
            {
                playbackWrapper = null;
                liveWrapper = null;
                metadataWrapper = null;
            }
            // All models end up Stopped, whether a live view or a playback was running.
            ViewModelList.ForEach(vm => vm.PlaybackState = VideoState.Stopped);
        }

        public void Pause(int paneIndex, bool changeCameraState, bool isReplay)
        {
            playbackWrapper?.Pause(paneIndex);
            if (changeCameraState)
            {
                // In a replay every model is marked Paused; otherwise only the models on that pane
                // are, with a null PaneIndex counting as pane 0.
                ViewModelList.Where(vm => isReplay || (vm.PaneIndex ?? 0) == paneIndex).ForEach(vm => vm.PlaybackState = VideoState.Paused);
            }
        }

        /// <summary>
        /// Moves the playback to the position (percent of the period) and plays on.
        /// </summary>
        public void SetPlaybackOnThumbChange(DateTime time, CameraMode mode, double position)
        {
            // Without a playback wrapper nothing moves, and the models' states are left as they
            // are.
            if (playbackWrapper == null)
            {
                return;
            }
            // Every pane gets the same position and is resumed, so the panes stay in step.
            PaneIndexes().ForEach(pane =>
            {
                playbackWrapper.SetTimePosition(pane, position);
                playbackWrapper.Resume(pane);
            });
            ViewModelList.ForEach(vm => vm.PlaybackState = VideoState.IsPlaying);
        }

        /// <summary>
        /// A negative speed rewinds, any other plays forward at that multiple, from the position.
        /// </summary>
        public Task SetPlaybackSpeed(double speed, double position)
        {
            if (playbackWrapper != null)
            {
                // Converts the period into percent per millisecond: a 20-second period is 20000
                // ms, giving 100 / 20000 = 0.005; a zero duration gives 0 instead of an infinite
                // rate.
                var percentPerMillisecond = playbackDuration.TotalMilliseconds > 0 ? 100 / playbackDuration.TotalMilliseconds : 0;
                PaneIndexes().ForEach(pane =>
                {
                    // A speed of -2 rewinds at 2x, and 0 or more fast-forwards; note that Rewind
                    // and FastForward take speed and position in opposite order.
                    if (speed < 0)
                        playbackWrapper.Rewind(pane, percentPerMillisecond, position, -speed);
                    else
                        playbackWrapper.FastForward(pane, percentPerMillisecond, speed, position);
                });
            }
            // The wrapper calls run synchronously, so an already completed task is returned.
            return Task.CompletedTask;
        }

        public void UpdateCameraFrame(VideoCameraViewModel videoCameraViewModel, double position, PlayBackViewModel model)
        {
            // Moves only this model's pane; a null PaneIndex means pane 0.
            playbackWrapper?.SetTimePosition(videoCameraViewModel.PaneIndex ?? 0, position);
        }

        /// <summary>
        /// A null PaneIndex counts as 0 and duplicates are removed, so a pane shared by several
        /// models receives each command once.
        /// </summary>
        private List<int> PaneIndexes() => ViewModelList.Select(vm => vm.PaneIndex ?? 0).Distinct().ToList();

        /// <summary>
        /// Live panes follow the order of the cameras sent; playback panes are the cameras' positions.
        /// </summary>
        private VideoCameraViewModel ViewModelOfPane(int paneIndex, bool playback)
        {
            if (playback)
            {
                return ViewModelList.FirstOrDefault(vm => (vm.PaneIndex ?? 0) == paneIndex);
            }
            // A live pane index is the model's place in ViewModelList; an index out of range gives
            // null, and the frame is dropped.
            return paneIndex >= 0 && paneIndex < ViewModelList.Count ? ViewModelList[paneIndex] : null;
        }

        private void OnLiveFrame(VideoApiStatus code, int paneIndex, byte frameType, int frameWidth, int frameHeight, int framesize, IntPtr pixels)
        {
            ShowFrame(ViewModelOfPane(paneIndex, false), code, frameWidth, frameHeight, framesize, pixels);
        }

        private void OnPlaybackFrame(VideoApiStatus code, int paneIndex, double framePosition, double theDateTime, byte framePixelFormat, int frameWidth, int frameHeight, int framesize, IntPtr pixels)
        {
            var viewModel = ViewModelOfPane(paneIndex, true);
            // Only a successful frame with a positive recorder time updates LastBufferedFrameTime
            // and the model's position; the time is converted from an OLE Automation date.
            if (code == VideoApiStatus.VERROR_SUCCEEDED && theDateTime > 0)
            {
                LastBufferedFrameTime = theDateTime;
                if (viewModel != null)
                {
                    viewModel.CurrentPlaybackPosition = framePosition;
                    viewModel.CurrentPlaybackTime = DateTime.FromOADate(theDateTime);
                }
            }
            // The frame is passed on even with a failure status, so ShowFrame can report the
            // error.
            ShowFrame(viewModel, code, frameWidth, frameHeight, framesize, pixels);
        }

        /// <summary>
        /// A status below the library's messages other than success is the pane's error; a frame
        /// (32-bit pixels) becomes the pane's image.
        /// </summary>
        private void ShowFrame(VideoCameraViewModel viewModel, VideoApiStatus code, int width, int height, int size, IntPtr pixels)
        {
            if (viewModel == null)
            {
                return;
            }
            // Any callback for the pane, success or error, ends the busy state set by Play.
            viewModel.IsBusy = false;
            // Statuses numbered at or above VIDEO_MESSAGE_GETVIDEO_COMPLETED are library messages,
            // not errors, and fall through to the image step.
            if (code != VideoApiStatus.VERROR_SUCCEEDED && (int)code < (int)VideoApiStatus.VIDEO_MESSAGE_GETVIDEO_COMPLETED)
            {
                viewModel.ErrorMessage = code.ToString();
                return;
            }
            viewModel.ErrorMessage = null;
            // The buffer must hold width*height four-byte pixels, so 640x480 needs at least
            // 1,228,800 bytes; a frame that fails any check, or a model whose content is not an
            // NImageBox, keeps its previous image but still has its error cleared.
            if (pixels != IntPtr.Zero && width > 0 && height > 0 && size >= width * height * 4 && viewModel.Content is NImageBox imageBox)
            {
                var raster = new NRaster(width, height);
                Marshal.Copy(pixels, raster.Pixels, 0, width * height);
                imageBox.Image = NImage.FromRaster(raster);
            }
        }

        /// <summary>
        /// Each camera's recorded periods go to the view model showing that camera of this address.
        /// </summary>
        private void OnMetadata(IEnumerable<Operation.Video.VideoCameraPlayback> playbacks)
        {
            // Cameras from all playbacks are flattened and matched by number and address; a camera
            // with no matching model is ignored, and if several models match, each receives it.
            foreach (var camera in playbacks.SelectMany(p => p.CamerasMetadata))
            {
                ViewModelList.Where(vm => vm.CameraNumber == camera.CameraNumber && vm.IpAddress == camera.IpAddress)
                    .ForEach(vm => vm.PlaybackMetada = camera);
            }
        }
    }
}
