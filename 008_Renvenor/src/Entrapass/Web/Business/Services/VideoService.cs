/*
 * Gives the web layer a video facade over ISmartServiceContext. Each method forwards its arguments
 * to the matching member of context.Video and returns that task unawaited, so results, exceptions
 * and cancellation come straight from the context. It holds no state beside the injected context.
 * Live view, PTZ, playback and export calls all take the DvrModel to act on; playback calls share
 * a searchId string, and the export calls share an export id string. The VideoNew alias supplies
 * the view model and the CalraNia-specific result types.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Video=Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video;
using VideoNew=Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video;

namespace Renvenor.Entrapass.Web.Business.Services
{
    public class VideoService
    {
        /// <summary>
        /// Injected once and used by every method; the service adds no caching or checks of its
        /// own.
        /// </summary>
        private readonly ISmartServiceContext context;

        public VideoService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns the Exacq DvrDto type from the older query namespace, not from the VideoNew
        /// namespace used by the CalraNia calls below.
        /// </summary>
        public Task<Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq.DvrDto>
            LoginAsync(DvrModel dvr, CancellationToken cancellationToken = default)
        {
            return context.Video.LoginAsync(dvr, cancellationToken);
        }

        /// <summary>
        /// When the caller omits them, ownerId 0, includeUndefined false, associateGroup false and
        /// no extra fields are passed on as given.
        /// </summary>
        public Task<IEnumerable<CameraModel>> GetListOwnerByAsync(int ownerId = 0, bool includeUndefined = false, 
            bool associateGroup = false, CameraExtraFieldType extraFields = CameraExtraFieldType.None, CancellationToken cancellationToken = default)
        {
            return context.Video.GetListOwnerByAsync(ownerId, includeUndefined, associateGroup, extraFields, cancellationToken);
        }

        /// <summary>
        /// BrandType.All is the default filter. GetDvrList below is the synchronous counterpart and
        /// requires the brand explicitly.
        /// </summary>
        public Task<IEnumerable<DvrModel>> GetDvrListAsync(BrandType brandType = BrandType.All,CancellationToken cancellationToken = default)
        {
            return context.Video.GetDvrListAsync(brandType, cancellationToken);
        }

        public IEnumerable<DvrModel> GetDvrList(BrandType brandType)
        {
            return context.Video.GetDvrList(brandType);
        }

        public Task<DvrDetailsModel> GetDvrDetailsAsync(int dvrId, CancellationToken cancellationToken = default)
        {
            return context.Video.GetDvrDetailsAsync(dvrId, cancellationToken);
        }

        /// <summary>
        /// Forwards to GetVideoViewFieldModelListAsync despite the singular name, and returns a
        /// sequence.
        /// </summary>
        public Task<IEnumerable<VideoViewFieldModel>> GetVideoViewFieldModel(VideoViewExtraFieldType extraFields = VideoViewExtraFieldType.None,
            CancellationToken cancellationToken = default)
        {
            return context.Video.GetVideoViewFieldModelListAsync(extraFields, cancellationToken);
        }

        public Task<DisplayVideoViewModel> GetDisplayViewAsync(int viewId, CancellationToken cancellationToken = default)
        {
            return context.Video.GetDisplayViewAsync(viewId, cancellationToken);
        }

        public Task<bool> DeleteViewAsync(int viewId, CancellationToken cancellationToken = default)
        {
            return context.Video.DeleteViewAsync(viewId, cancellationToken);
        }

        public Task<bool> AddViewAsync(IEnumerable<int> videoViewId, VideoNew.VideoViewModel videoModel, CancellationToken cancellationToken = default)
        {
            return context.Video.AddViewAsync(videoViewId, videoModel, cancellationToken);
        }

        /// <summary>
        /// Unlike its neighbours, this method takes the token first and requires it, so extraFields
        /// can keep its default; the context receives them in the opposite order.
        /// </summary>
        public Task<IEnumerable<VideoServerFieldModel>> GetServerListAsync(CancellationToken cancellationToken,
            VideoServerExtraFieldType extraFields = VideoServerExtraFieldType.None)
        {
            return context.Video.GetServerListAsync(extraFields, cancellationToken);
        }

        /// <summary>
        /// Like GetptzPresetAsync, SetptzPresetAsync, MoveCameraAsync and SetPtzSpeedAsync, this
        /// call takes no CancellationToken.
        /// </summary>
        public Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, DvrCameraModel camera, CameraImageOptions options)
        {
            return context.Video.GetCameraImageAsync(dvr, camera, options);
        }

        public Task<IEnumerable<PtzPresetModel>> GetptzPresetAsync(DvrModel dvr, DvrCameraModel camera)
        {
            return context.Video.GetptzPresetAsync(dvr, camera);
        }

        public Task<bool> SetptzPresetAsync(DvrModel dvr, string cameraId, string preset)
        {
            return context.Video.SetptzPresetAsync(dvr, cameraId, preset);
        }

        /// <summary>
        /// Dates, format and file name are strings passed through without parsing, so their format
        /// is whatever the context expects.
        /// </summary>
        public Task<VideoExport> GetVideoExportIDAsync(DvrModel dvr, int camera, string startDate, string endDate, string format, string fileName, CancellationToken cancellationToken = default)
        {
            return context.Video.GetVideoExportIDAsync(dvr, camera, startDate, endDate, format, fileName, cancellationToken);
        }

        /// <summary>
        /// Status lookups take the DvrCameraModel object and an exportId string, whereas the export
        /// request above takes an int camera.
        /// </summary>
        public Task<VideoExport> GetVideoExportStatusAsync(DvrModel dvr, DvrCameraModel camera, string exportId, CancellationToken cancellationToken = default)
        {
            return context.Video.GetVideoExportStatusAsync(dvr, camera, exportId, cancellationToken);
        }

        public Task<bool> MoveCameraAsync(DvrModel dvr, string cameraId, string direction)
        {
            return context.Video.MoveCameraAsync(dvr, cameraId, direction);
        }

        /// <summary>
        /// The three speeds pspeed, tspeed and zspeed are passed as strings without conversion.
        /// </summary>
        public Task<bool> SetPtzSpeedAsync(DvrModel dvr, string cameraId, string pspeed, string tspeed, string zspeed)
        {
            return context.Video.SetPtzSpeedAsync(dvr, cameraId, pspeed, tspeed, zspeed);
        }

        /// <summary>
        /// Forwards to the context's SetPlaySpeedAsync with the searchId and speed strings.
        /// </summary>
        public Task<VideoPlaySpeedModel> SetPlaybackSpeed(DvrModel dvr, string searchId, string speed, CancellationToken cancellationToken = default)
        {
            return context.Video.SetPlaySpeedAsync(dvr, searchId, speed, cancellationToken);
        }

        /// <summary>
        /// Forwards to GetVideoPlayBackSearchIdAsync with an array of camera numbers and string
        /// date bounds. The playback methods below each take a searchId string alongside the DVR.
        /// </summary>
        public Task<SearchModel> CreateSearchForPlayback(DvrModel dvr, int[] camera,CameraImageOptions options,  string startDate, string endDate, CancellationToken cancellationToken = default)
        {
            return context.Video.GetVideoPlayBackSearchIdAsync(dvr, camera, options, startDate, endDate, cancellationToken);
        }

        /// <summary>
        /// Playback images take a single int camera, while the search above takes an array.
        /// </summary>
        public Task<CameraImageModel> GetPlayBackImage(DvrModel dvr, int camera, CameraImageOptions options, string searchId, CancellationToken cancellationToken = default)
        {
            return context.Video.GetPlayBackCameraImageAsync(dvr, camera, options, searchId, cancellationToken);
        }

        /// <summary>
        /// Returns a List rather than an IEnumerable, matching the context method's task type.
        /// </summary>
        public Task<List<VideoPlayBackMetaDataModel>> GetPlaybackMetadataAsync(DvrModel dvr, int[] camera, string startDate, string endDate, CancellationToken cancellationToken = default)
        {
            return context.Video.GetVideoPlayBackMetaDataAsync(dvr, camera, startDate, endDate, cancellationToken);
        }

        public Task<ReferenceTimeModel> GetPlaybackTimestamp(DvrModel dvr, string searchId, CancellationToken cancellation = default)
        {
            return context.Video.GetReferenceTime(dvr, searchId);
        }

        public Task<StepVideoFrameModel> GetStepsFrames(DvrModel dvr, string searchId, string steps, CancellationToken cancellation = default)
        {
            return context.Video.StepVideoFrames(dvr, searchId, steps);
        }

        /// <summary>
        /// Takes the same DVR and searchId pair as the other playback calls and forwards the token
        /// too.
        /// </summary>
        public Task<VideoKeepSessionAliveModel> KeepSessionActive(DvrModel dvr, string searchId, CancellationToken cancellationToken = default)
        {
            return context.Video.KeepSessionActive(dvr, searchId, cancellationToken);
        }

        /// <summary>
        /// CalraNia-specific calls use integer camera ids, whereas the generic PTZ calls
        /// above take a string camera id.
        /// </summary>
        public Task<VideoNew.CalraNia.PresetList> GetADPTZPresetListCommands(DvrModel dvr, int cameraId, CancellationToken cancellationToken = default)
        {
            return context.Video.GetADPTZPresetListCommands(dvr, cameraId, cancellationToken);
        }

        /// <summary>
        /// The CameraCommands value and the integer preset are forwarded unchanged with the camera
        /// id.
        /// </summary>
        public Task<VideoNew.CalraNia.PTZCameraResult> ADPTZPresetCommands(DvrModel dvr, VideoNew.CalraNia.Constant.CameraCommands cameraCommands, 
            int cameraId, int preset, CancellationToken cancellationToken = default)
        {
            return context.Video.ADPTZPresetCommands(dvr,cameraCommands, cameraId, preset, cancellationToken);
        }

        /// <summary>
        /// Unlike most calls around it, this one requires a CancellationToken. Direction is a
        /// CalraNia CameraDirection value and speed an int, against the strings used by
        /// MoveCameraAsync.
        /// </summary>
        public Task<VideoNew.CalraNia.PTZCameraResult> MoveADCamera(DvrModel dvr, int cameraId, VideoNew.CalraNia.Constant.CameraDirection cameraDirection, int speed, 
            CancellationToken cancellationToken)
        {
            return context.Video.MoveADCamera(dvr, cameraId, cameraDirection, speed, cancellationToken);
        }

        /// <summary>
        /// CalraNia exports take the camera as cameraNumber and return an ExportResult;
        /// DestroyExport below takes an exportId string.
        /// </summary>
        public Task<VideoNew.CalraNia.ExportResult> CreateExport(DvrModel dvr, string startDate, string endDate, int cameraNumber, string exportFormat, CancellationToken cancellationToken = default)
        {
            return context.Video.CreateExport(dvr, startDate, endDate, cameraNumber, exportFormat, cancellationToken);
        }

        public Task<VideoNew.CalraNia.ExportResult> DestroyExport(DvrModel dvr, string exportId, CancellationToken cancellationToken = default)
        {
            return context.Video.DestroyExport(dvr, exportId, cancellationToken);
        }

        /// <summary>
        /// The only call here keyed by a video record id string rather than a DVR; it yields an
        /// int.
        /// </summary>
        public Task<int> GetCameraExtraInfo(string videoRecordId, CancellationToken cancellationToken = default(CancellationToken))
        {
            return context.Video.GetCameraExtraInfo(videoRecordId, cancellationToken);
        }
    }
}
