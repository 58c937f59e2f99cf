/*
 * Declares the video operations in two groups. The first works on records kept by the
 * SmartService: cameras by owner, recorder lists and details, video servers, camera display and
 * info, and saved video views. The second works against a given recorder, which is passed as a
 * DvrModel on every call: login, still images, PTZ presets and movement, exports, and playback
 * driven by search ids. The Exacq recorder DTO is brought in under the alias ExacqDvrDto, which
 * LoginAsync returns.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia;
using ExacqDvrDto = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.DvrDto;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Video: cameras, recorders and video views on the SmartService, and the live, playback, PTZ
    /// and export calls made to the recorders themselves (Exacq, CalraNia).
    /// </summary>
    public interface IVideoService
    {
        /// <summary>
        /// Every filter is optional; ownerId defaults to 0, and includeUndefined and associateGroup
        /// default to false.
        /// </summary>
        Task<IEnumerable<CameraModel>> GetListOwnerByAsync(int ownerId = 0, bool includeUndefined = false, bool associateGroup = false, CameraExtraFieldType extraFields = CameraExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Both GetDvrListAsync overloads filter by BrandType; the second also takes camera extra
        /// fields and returns DvrExtraFieldModel rows.
        /// </summary>
        Task<IEnumerable<DvrModel>> GetDvrListAsync(BrandType brandType, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(CameraExtraFieldType cameraExtraFields, BrandType brandType, CancellationToken cancellationToken = default(CancellationToken));

        Task<DvrDetailsModel> GetDvrDetailsAsync(int dvrId, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<VideoServerFieldModel>> GetServerListAsync(VideoServerExtraFieldType extraFields = VideoServerExtraFieldType.None, CancellationToken cancellationToken = default(CancellationToken));

        Task<CameraDisplayModel> GetCameraDisplayAsync(int cameraId, CancellationToken cancellationToken = default(CancellationToken));

        Task<CameraInfoModel> GetCameraInfoAsync(int cameraId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(CameraInfoModel camera, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the recording's id as a string and returns a single int.
        /// </summary>
        Task<int> GetCameraExtraInfo(string videoRecordId, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<VideoViewFieldModel>> GetVideoViewFieldModelListAsync(VideoViewExtraFieldType extraFields = VideoViewExtraFieldType.None, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes one view id but returns a sequence of VideoViewModel.
        /// </summary>
        Task<IEnumerable<VideoViewModel>> GetVideoViewListAsync(int videoViewId, CancellationToken cancellationToken = default(CancellationToken));

        Task<DisplayVideoViewModel> GetDisplayViewAsync(int videoViewId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a sequence of view ids together with one VideoViewModel.
        /// </summary>
        Task<bool> AddViewAsync(IEnumerable<int> videoViewId, VideoViewModel videoModel, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteViewAsync(int videoViewId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Logs in to the recorder; the answer carries its address and session.
        /// </summary>
        Task<ExacqDvrDto> LoginAsync(DvrModel dvr, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// There are three image overloads: by recorder and int camera id, by recorder and
        /// DvrCameraModel, or from a CameraDisplayModel alone with no recorder argument.
        /// </summary>
        Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, int cameraId, CameraImageOptions options, CancellationToken cancellationToken = default(CancellationToken));

        Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, DvrCameraModel camera, CameraImageOptions options, CancellationToken cancellationToken = default(CancellationToken));

        Task<CameraImageModel> GetCameraImageAsync(CameraDisplayModel camera, CameraImageOptions options, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// These PTZ calls pass the camera id, preset, direction and the pan, tilt and zoom speeds
        /// as strings, unlike the ADPTZ calls further down, which use ints and Constant enums.
        /// </summary>
        Task<IEnumerable<PtzPresetModel>> GetptzPresetAsync(DvrModel dvr, DvrCameraModel camera, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> SetptzPresetAsync(DvrModel dvr, string cameraId, string preset, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> MoveCameraAsync(DvrModel dvr, string cameraId, string direction, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> SetPtzSpeedAsync(DvrModel dvr, string cameraId, string pspeed, string tspeed, string zspeed, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Export here takes two calls: one obtains a VideoExport for a camera, time span, format
        /// and file name, and the other polls a VideoExport by its exportId string.
        /// </summary>
        Task<VideoExport> GetVideoExportIDAsync(DvrModel dvr, int camera, string startDate, string endDate, string format, string fileName, CancellationToken cancellationToken = default(CancellationToken));

        Task<VideoExport> GetVideoExportStatusAsync(DvrModel dvr, DvrCameraModel camera, string exportId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Playback begins with a search over one or more cameras in a date range, which returns a
        /// SearchModel. The calls below each take a searchId string for the image, speed, reference
        /// time, frame step and keep-alive steps.
        /// </summary>
        Task<SearchModel> GetVideoPlayBackSearchIdAsync(DvrModel dvr, int[] camera, CameraImageOptions options, string startDate, string endDate, CancellationToken cancellationToken = default(CancellationToken));

        Task<CameraImageModel> GetPlayBackCameraImageAsync(DvrModel dvr, int camera, CameraImageOptions options, string searchId, CancellationToken cancellationToken = default(CancellationToken));

        Task<List<VideoPlayBackMetaDataModel>> GetVideoPlayBackMetaDataAsync(DvrModel dvr, int[] camera, string startDate, string endDate, CancellationToken cancellationToken = default(CancellationToken));

        Task<VideoPlaySpeedModel> SetPlaySpeedAsync(DvrModel dvr, string searchId, string speed, CancellationToken cancellationToken = default(CancellationToken));

        Task<ReferenceTimeModel> GetReferenceTime(DvrModel dvr, string searchId, CancellationToken cancellationToken = default(CancellationToken));

        Task<StepVideoFrameModel> StepVideoFrames(DvrModel dvr, string searchId, string steps, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Keeps a playback session open, keyed by the same searchId as the other playback calls.
        /// </summary>
        Task<VideoKeepSessionAliveModel> KeepSessionActive(DvrModel dvr, string searchId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// From here on, camera numbers are ints and commands and directions are Constant enum
        /// values; the results are PresetList, PTZCameraResult and ExportResult.
        /// </summary>
        Task<PresetList> GetADPTZPresetListCommands(DvrModel dvr, int cameraId, CancellationToken cancellationToken = default(CancellationToken));

        Task<PTZCameraResult> ADPTZPresetCommands(DvrModel dvr, Constant.CameraCommands cameraCommands, int cameraId, int preset, CancellationToken cancellationToken = default(CancellationToken));

        Task<PTZCameraResult> MoveADCamera(DvrModel dvr, int cameraId, Constant.CameraDirection cameraDirection, int speed, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// CreateExport and DestroyExport pair up: the first takes a date range, camera number and
        /// format, and the second only an exportId string.
        /// </summary>
        Task<ExportResult> CreateExport(DvrModel dvr, string startDate, string endDate, int cameraNumber, string exportFormat, CancellationToken cancellationToken = default(CancellationToken));

        Task<ExportResult> DestroyExport(DvrModel dvr, string exportId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
