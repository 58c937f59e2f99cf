using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using static Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia.Constant;
using Renvenor.Entrapass.Web.UI.Operation.Video;

namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    /// <summary>
    /// The platform's live and recorded video service, registered by the host.
    /// </summary>
    public interface ICameraManager
    {
        /// <summary>
        /// Starts the cameras of the view models on their recorders: live, a playback of the period
        /// (preLoadDependency), or a replay ending at startPlaybackTime (startReplay);
        /// useExitingScreens first stops every open camera, as for a saved view.
        /// </summary>
        void Launch(IList<VideoCameraViewModel> cameraViewModelList, List<DvrModel> dvrModels, bool preLoadDependency = false,
            bool startReplay = false, DateTime? startPlaybackTime = null, TimeSpan? duration = null, bool useExitingScreens = false);

        void ClearExistingCameras(string ipAddress, string videoId);

        void KillHybridCamera(string ipAdress);

        void SetPlaybackOnThumbChange(string videoId, DateTime time, double position = 0);

        void Pause(int paneIndex, string videoId, bool changeCameraState = true, bool isReplay = false);

        VideoCameraViewModel GetCameraViewModel(string videoId);

        /// <summary>
        /// Starts a playback of the cameras over the period and the search of their recorded periods.
        /// </summary>
        bool GetPlaybackMetadata(IList<VideoCameraViewModel> cameraViewModelList, DateTime startDate, TimeSpan duration);

        void ExportVideo(VideoCameraViewModel viewModel, Action exportVideoCompleted, Action exportVideoError);

        void CancelVideoExport(VideoCameraViewModel viewModel);

        /// <summary>
        /// A preset command on an NVR recorder's camera (its zero-based number), through the recorder's web service.
        /// </summary>
        Task<bool> ADPresetOperation(CameraCommands cameraCommand, int cameraId, string ipAddress, int preset);

        /// <summary>
        /// Moves an HDVR recorder's camera (its id on the recorder) to a preset, through the recorder's web service.
        /// </summary>
        bool SetExacqCameraPreset(string cameraId, string preset, string ipAddress);
    }
}
