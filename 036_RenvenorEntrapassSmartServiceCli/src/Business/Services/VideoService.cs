/*
 * Serves video data from two sources. List, detail and display queries go through the SmartService
 * command handler and are mapped into models. Recorder calls first log in through LoginAsync and
 * pass the returned session into a recorder query. LoginAsync takes its connection details from
 * ToLoginOptions and stores the session on the DvrModel. Every recorder-facing method calls it
 * again, so no session is cached in this class. CalraNia operations instead create a new
 * ADCameraServices for each call and hand it the DvrModel.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Mapping;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq;
using OldExacq = Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries;
using GetDvrWithCameraListCommandQuery = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video.GetDvrWithCameraListCommandQuery;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Cameras, recorders and video views come from the SmartService; images, playback, PTZ and
    /// exports come from the recorders: an Exacq recorder after a login to its web service (whose
    /// session each call carries), a CalraNia one through ADCameraServices.
    /// </summary>
    public class VideoService : ServiceBase, IVideoService
    {
        public VideoService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Owner 0 is the default owner id and is passed straight into the list options together
        /// with the three flags and the extra fields.
        /// </summary>
        public async Task<IEnumerable<CameraModel>> GetListOwnerByAsync(int ownerId = 0, bool includeUndefined = false, bool associateGroup = false, CameraExtraFieldType extraFields = CameraExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
        {
            var options = new ListOwnerOptions(ComponentType.Camera, ownerId) { IncludeUndefined = includeUndefined, AssociateGroup = associateGroup, ExtraFields = extraFields.ToStringArray() };
            // The rows are turned into camera models by RowMap rather than the generic Map.
            return RowMap.ToModels<CameraModel>(await CommandHandler.ExecuteGetAsync(new GetListOwnerByCommandQuery(options), cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// Uses the system login options of the SmartService connection and the brand's integer
        /// value; DvrModelsMap then turns the answer into recorder models.
        /// </summary>
        public async Task<IEnumerable<DvrModel>> GetDvrListAsync(BrandType brandType, CancellationToken cancellationToken = default(CancellationToken))
            => DvrModelsMap.ToModel(await CommandHandler.ExecuteAsync(new GetDvrWithCameraListCommandQuery(SmartService.LoginOptions.System, (int)brandType), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The recorders with their cameras, each camera with the extra fields of its list row.
        /// </summary>
        public async Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(CameraExtraFieldType cameraExtraFields, BrandType brandType, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The recorders are fetched first and the full camera list second, each awaited in
            // turn. The camera rows are then joined to the recorders through the dictionary built
            // from them.
            var dvrs = await GetDvrListAsync(brandType, cancellationToken).ConfigureAwait(false);
            var cameras = await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Camera) { ExtraFields = cameraExtraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false);
            // A null result from the mapper stays null through the null-conditional. Otherwise it
            // is materialised into an array, so later enumeration does not run the mapping again.
            return DvrModelsMap.ToModel(dvrs, cameras.ToDictionary())?.ToArray();
        }

        public async Task<DvrDetailsModel> GetDvrDetailsAsync(int dvrId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The response stream is disposed when the block ends, so the XML must be fully
            // deserialised inside it.
            using (var stream = await CommandHandler.ExecuteGetAsync(new GetDVRCamerasCommandQuery(dvrId), cancellationToken).ConfigureAwait(false))
            {
                return Map<DvrDetailsModel>(stream.DeserializeXml<DVRDetailsDto>());
            }
        }

        public async Task<IEnumerable<VideoServerFieldModel>> GetServerListAsync(VideoServerExtraFieldType extraFields = VideoServerExtraFieldType.None, CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<VideoServerFieldModel>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.VideoServer) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<CameraDisplayModel> GetCameraDisplayAsync(int cameraId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // As with recorder details, the display XML is deserialised before the stream is
            // disposed.
            using (var stream = await CommandHandler.ExecuteGetAsync(new GetDisplayCameraCommandQuery(cameraId), cancellationToken).ConfigureAwait(false))
            {
                return Map<CameraDisplayModel>(stream.DeserializeXml<DisplayCameraDto>());
            }
        }

        public async Task<CameraInfoModel> GetCameraInfoAsync(int cameraId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<CameraInfoModel>(await CommandHandler.ExecuteGetAsync(new GetCameraCommandQuery(cameraId), cancellationToken).ConfigureAwait(false));

        public async Task<bool> UpdateAsync(CameraInfoModel camera, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateCameraCommandQuery(camera.Id.ToStringInvariant(), Map<CameraInfoDto>(camera)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The camera of a recorded event: the number the playback answer starts with, 0 when none.
        /// </summary>
        public async Task<int> GetCameraExtraInfo(string videoRecordId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The reader owns the response stream and disposes it along with itself.
            using (var reader = new StreamReader(await CommandHandler.ExecuteGetAsync(new GetEventVideoPlaybackCommandQuery(videoRecordId), cancellationToken).ConfigureAwait(false)))
            {
                // Whitespace is trimmed and only the leading run of digits is kept. An answer of "
                // 42;cam" gives "42" and so 42, while "-5" or "abc" give an empty string and hence
                // 0.
                var text = new string((await reader.ReadToEndAsync().ConfigureAwait(false)).Trim().TakeWhile(char.IsDigit).ToArray());
                // Parsing is culture-invariant; a digit run beyond the int range makes int.Parse
                // throw an OverflowException.
                return text.Length == 0 ? 0 : int.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public async Task<IEnumerable<VideoViewFieldModel>> GetVideoViewFieldModelListAsync(VideoViewExtraFieldType extraFields = VideoViewExtraFieldType.None, CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<VideoViewFieldModel>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.View) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The id names a single view, so the result is always a one-element sequence holding the
        /// mapped view.
        /// </summary>
        public async Task<IEnumerable<VideoViewModel>> GetVideoViewListAsync(int videoViewId, CancellationToken cancellationToken = default(CancellationToken))
            => new[] { Map<VideoViewModel>(await CommandHandler.ExecuteGetAsync(new GetVideoViewCommandQuery(videoViewId), cancellationToken).ConfigureAwait(false)) };

        public async Task<DisplayVideoViewModel> GetDisplayViewAsync(int videoViewId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var stream = await CommandHandler.ExecuteGetAsync(new GetDisplayVideoViewCommandQuery(videoViewId), cancellationToken).ConfigureAwait(false))
            {
                return Map<DisplayVideoViewModel>(stream.DeserializeXml<DisplayVideoViewDto>());
            }
        }

        public async Task<bool> AddViewAsync(IEnumerable<int> videoViewId, VideoViewModel videoModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The ids are joined with commas, so [3, 7] becomes "3,7" and an empty sequence
            // becomes an empty string. The id the add returns is written back into the model, and
            // true is returned once the add has completed.
            videoModel.Id = await CommandHandler.ExecuteAddAsync(new AddVideoViewCommandQuery(string.Join(",", videoViewId), Map<VideoViewDto>(videoModel)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public Task<bool> DeleteViewAsync(int videoViewId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteVideoViewCommandQuery(videoViewId), cancellationToken);

        public async Task<DvrDto> LoginAsync(DvrModel dvr, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The connection details are copied field by field into the Exacq login options,
            // because that query takes its own options type.
            var login = ToLoginOptions(dvr);
            var session = await CommandHandler.ExecuteAsync(new OldExacq.LoginCommandQuery(new OldExacq.LoginOptions { Protocol = login.Protocol, Host = login.Host, Port = login.Port, Username = login.Username, Password = login.Password, ServerId = login.ServerId }), cancellationToken).ConfigureAwait(false);
            // Only the host URL, server id and session id of the answer are kept. The same object
            // is stored on the recorder model and returned, so each login replaces the recorder's
            // previous connected object.
            var connected = new DvrDto { ExacqHostUrl = session.ExacqHostUrl, ExacqServerId = session.ExacqServerId, ExacqSessionId = session.ExacqSessionId };
            dvr.ConnectedObject = connected;
            return connected;
        }

        public async Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, int cameraId, CameraImageOptions options, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A fresh login is made for every image, and its session is copied into the older
            // Exacq DvrDto shape that this image query takes.
            var session = await LoginAsync(dvr, cancellationToken).ConfigureAwait(false);
            var dto = new OldExacq.DvrDto { ExacqHostUrl = session.ExacqHostUrl, ExacqServerId = session.ExacqServerId, ExacqSessionId = session.ExacqSessionId };
            var image = await CommandHandler.ExecuteAsync(new OldExacq.GetCameraImageCommandQuery(dto, new OldExacq.ConfigCameraDto { Id = cameraId.ToStringInvariant() }, options), cancellationToken).ConfigureAwait(false);
            // The image is wrapped with the camera number that was asked for.
            return new CameraImageModel { CameraId = cameraId, Image = image };
        }

        /// <summary>
        /// The camera's number on the recorder is used as the camera id.
        /// </summary>
        public Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, DvrCameraModel camera, CameraImageOptions options, CancellationToken cancellationToken = default(CancellationToken))
            => GetCameraImageAsync(dvr, camera.CameraNumber, options, cancellationToken);

        /// <summary>
        /// The recorder is the one the display record names.
        /// </summary>
        public Task<CameraImageModel> GetCameraImageAsync(CameraDisplayModel camera, CameraImageOptions options, CancellationToken cancellationToken = default(CancellationToken))
        {
            // WebServiceAddress is left unset, so ToLoginOptions falls back to the display
            // record's IP address as host. A missing port or protocol stays null, and the protocol
            // then defaults to http.
            var dvr = new DvrModel
            {
                IpAddress = camera.IpAddress,
                WebServicePort = camera.WebServicePort?.ToStringInvariant(),
                WebServiceProtocol = camera.WebServiceProtocol?.ToString(),
                LoginName = camera.LoginName,
                Password = camera.Password,
                ServerSerialNumber = camera.ServerSerialNumber
            };
            // A missing camera number becomes camera 0.
            return GetCameraImageAsync(dvr, camera.CameraNumber ?? 0, options, cancellationToken);
        }

        public async Task<IEnumerable<PtzPresetModel>> GetptzPresetAsync(DvrModel dvr, DvrCameraModel camera, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null preset answer passes null on to Map instead of failing on the property
            // access.
            var session = await LoginAsync(dvr, cancellationToken).ConfigureAwait(false);
            var presets = await CommandHandler.ExecuteGetAsync(new GetCameraPresetCommandQuery(session, new ConfigCameraDto { Id = camera.CameraNumber.ToStringInvariant() }), cancellationToken).ConfigureAwait(false);
            return Map<IEnumerable<PtzPresetModel>>(presets?.Presets);
        }

        /// <summary>
        /// The login is awaited before the query is built, so every preset, move and speed call
        /// makes its own login and uses that new session.
        /// </summary>
        public async Task<bool> SetptzPresetAsync(DvrModel dvr, string cameraId, string preset, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new SetCameraPresetCommandQuery(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), cameraId, preset), cancellationToken).ConfigureAwait(false);

        public async Task<bool> MoveCameraAsync(DvrModel dvr, string cameraId, string direction, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new MoveCameraCommandQuary(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), cameraId, direction), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The pan, tilt and zoom speeds are passed on as the given strings, with no parsing or
        /// range checks here.
        /// </summary>
        public async Task<bool> SetPtzSpeedAsync(DvrModel dvr, string cameraId, string pspeed, string tspeed, string zspeed, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new SetPtzSpeedCommandQuery(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), cameraId, pspeed, tspeed, zspeed), cancellationToken).ConfigureAwait(false);

        public async Task<VideoExport> GetVideoExportIDAsync(DvrModel dvr, int camera, string startDate, string endDate, string format, string fileName, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The export is started with a new session, and the two trailing nulls are passed as
            // they stand. The query's answer is returned unchanged.
            var query = new VideoExportCommandQuery(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), new ConfigCameraDto { Id = camera.ToStringInvariant() }, startDate, endDate, format, fileName, null, null);
            return await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the query constructor that takes a session and an export id.
        /// </summary>
        public async Task<VideoExport> GetVideoExportStatusAsync(DvrModel dvr, DvrCameraModel camera, string exportId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new VideoExportCommandQuery(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), exportId), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The search covers the first of the given cameras.
        /// </summary>
        public async Task<SearchModel> GetVideoPlayBackSearchIdAsync(DvrModel dvr, int[] camera, CameraImageOptions options, string startDate, string endDate, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new GetVideoSearchCommandQuery(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), camera.First(), startDate, endDate), cancellationToken).ConfigureAwait(false);

        public async Task<CameraImageModel> GetPlayBackCameraImageAsync(DvrModel dvr, int camera, CameraImageOptions options, string searchId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The search id ties the frame request to an earlier playback search; the trailing
            // nulls are passed as they stand.
            var query = new GetFrameAtTime(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), new ConfigCameraDto { Id = camera.ToStringInvariant() }, options, searchId, null, null);
            return new CameraImageModel { CameraId = camera, Image = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false) };
        }

        /// <summary>
        /// One answer per camera, in the given order.
        /// </summary>
        public async Task<List<VideoPlayBackMetaDataModel>> GetVideoPlayBackMetaDataAsync(DvrModel dvr, int[] camera, string startDate, string endDate, CancellationToken cancellationToken = default(CancellationToken))
        {
            // One login serves every camera of the loop. With an empty array the login still
            // happens and the list comes back empty.
            var session = await LoginAsync(dvr, cancellationToken).ConfigureAwait(false);
            var result = new List<VideoPlayBackMetaDataModel>();
            foreach (var id in camera)
            {
                // Each query is awaited before the next starts, so the requests never overlap; the
                // constant 2 goes to every request unchanged.
                result.Add(await CommandHandler.ExecuteGetAsync(new GetVideoPlayBackMetaData(session, new ConfigCameraDto { Id = id.ToStringInvariant() }, startDate, endDate, 2), cancellationToken).ConfigureAwait(false));
            }

            return result;
        }

        /// <summary>
        /// The speed is sent as the given string with a new session, and the update's answer is
        /// returned as the speed model.
        /// </summary>
        public async Task<VideoPlaySpeedModel> SetPlaySpeedAsync(DvrModel dvr, string searchId, string speed, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new VideoPlaySpeed(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), searchId, speed), cancellationToken).ConfigureAwait(false);

        public async Task<ReferenceTimeModel> GetReferenceTime(DvrModel dvr, string searchId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new GetReferenceTime(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), searchId), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The step count is passed through as a string, unparsed.
        /// </summary>
        public async Task<StepVideoFrameModel> StepVideoFrames(DvrModel dvr, string searchId, string steps, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new StepVideoFrames(await LoginAsync(dvr, cancellationToken).ConfigureAwait(false), searchId, steps), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Unlike the other recorder calls, no login is made here: the login options themselves go
        /// to the keep-alive query.
        /// </summary>
        public Task<VideoKeepSessionAliveModel> KeepSessionActive(DvrModel dvr, string searchId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteGetAsync(new KeepSessionActiveCommandQuery(ToLoginOptions(dvr)), cancellationToken);

        /// <summary>
        /// Each CalraNia call builds a new ADCameraServices and hands it the recorder model, so
        /// nothing carries over between calls on this side.
        /// </summary>
        public Task<PresetList> GetADPTZPresetListCommands(DvrModel dvr, int cameraId, CancellationToken cancellationToken = default(CancellationToken))
            => new ADCameraServices().PTZPresetListCommands(dvr, cameraId, cancellationToken);

        public Task<PTZCameraResult> ADPTZPresetCommands(DvrModel dvr, Constant.CameraCommands cameraCommands, int cameraId, int preset, CancellationToken cancellationToken = default(CancellationToken))
            => new ADCameraServices().PTZPresetCommands(dvr, cameraCommands, cameraId, preset, cancellationToken);

        public Task<PTZCameraResult> MoveADCamera(DvrModel dvr, int cameraId, Constant.CameraDirection cameraDirection, int speed, CancellationToken cancellationToken = default(CancellationToken))
            => new ADCameraServices().PTZMoveCameraCommands(dvr, cameraId, cameraDirection, speed, cancellationToken);

        /// <summary>
        /// The dates and the format are passed through as strings and are not validated here.
        /// </summary>
        public Task<ExportResult> CreateExport(DvrModel dvr, string startDate, string endDate, int cameraNumber, string exportFormat, CancellationToken cancellationToken = default(CancellationToken))
            => new ADCameraServices().CreateExport(dvr, startDate, endDate, cameraNumber, exportFormat, cancellationToken);

        public Task<ExportResult> DestroyExport(DvrModel dvr, string exportId, CancellationToken cancellationToken = default(CancellationToken))
            => new ADCameraServices().DestroyExport(dvr, exportId, cancellationToken);

        /// <summary>
        /// The recorder's web service: its protocol (http when none), address, port and server
        /// serial number, with the recorder's login.
        /// </summary>
        private static LoginOptions ToLoginOptions(DvrModel dvr)
        {
            // A protocol of "HTTPS" becomes "https". A null or empty address makes the host the IP
            // address, and a null serial becomes an empty string. The port is copied as is and may
            // be null.
            return new LoginOptions
            {
                Protocol = string.IsNullOrEmpty(dvr.WebServiceProtocol) ? "http" : dvr.WebServiceProtocol.ToLowerInvariant(),
                Host = string.IsNullOrEmpty(dvr.WebServiceAddress) ? dvr.IpAddress : dvr.WebServiceAddress,
                Port = dvr.WebServicePort,
                Username = dvr.LoginName,
                Password = dvr.Password,
                ServerId = dvr.ServerSerialNumber ?? string.Empty
            };
        }
    }
}
