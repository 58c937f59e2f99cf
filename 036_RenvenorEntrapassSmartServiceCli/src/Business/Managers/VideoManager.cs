/*
 * Serves DVR lists, camera display, info and image data, and camera updates by handing each call
 * to the video or generic service through a command handler bound to one smart service. The three
 * services are fixed at construction and shared by every call, so one instance works against one
 * smart service. The combined DVR list runs the DVR query and the camera list query together and
 * merges them with DvrModelsMap.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Models;
    using Models.Video;
    using Options.Generic;
    using Services;

    public class VideoManager : IVideoManager
    {
        private readonly ISmartService smartService;
        private readonly IVideoService videoService;
        private readonly IGenericService genericService;
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Convenience constructor that takes the services from VideoService.Current and
        /// GenericService.Current.
        /// </summary>
        public VideoManager(ISmartService smartService) : this(smartService, VideoService.Current, GenericService.Current)
        {
        }

        public VideoManager(ISmartService smartService, IVideoService videoService, IGenericService genericService)
        {
            this.smartService = smartService;
            this.videoService = videoService;
            this.genericService = genericService;

            // The handler gets the same smart service that the wrapped service calls receive, so
            // the wrapper and the wrapped calls share it.
            commandHandler = new CommandHandler(this.smartService);
        }

        public Task<IEnumerable<DvrModel>> GetDvrListAsync(BrandType brandType, CancellationToken cancellationToken)
        {
            // The lambda receives the token the handler supplies, not the caller's directly, so
            // the handler decides what token reaches the service.
            return commandHandler.GetDefaultGetCommandHandler(ct => videoService.GetDvrListAsync(smartService, brandType, ct)).ExecuteAsync(cancellationToken);
        }

        public async Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(CameraExtraFieldType cameraExtraFields, BrandType brandType, CancellationToken cancellationToken)
        {
            // Both tasks are started before any await, so the DVR query and the camera list query
            // run at the same time.
            var dvrListTask = GetDvrListAsync(brandType, cancellationToken);
            var cameraListTask = GetListAsync(cameraExtraFields, cancellationToken);

            // WhenAll waits for both; if either fails, the exception surfaces here before any
            // result is read.
            await Task.WhenAll(dvrListTask, cameraListTask).ConfigureAwait(false);

            // Awaiting already finished tasks just takes their results without waiting again.
            var dvrList = await dvrListTask.ConfigureAwait(false);
            var list = await cameraListTask.ConfigureAwait(false);

            // If the map returns null, the null-conditional skips ToArray and null is returned;
            // otherwise the result is materialised into an array.
            return DvrModelsMap.ToModel(dvrList, list)?.ToArray();
        }

        public Task<CameraDisplayModel> GetCameraDisplayAsync(int cameraId, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler(ct => videoService.GetCameraDisplayAsync(smartService, cameraId, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<CameraInfoModel> GetCameraInfoAsync(int cameraId, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler(ct => videoService.GetCameraInfoAsync(smartService, cameraId, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<bool> UpdateAsync(CameraInfoModel camera, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultUpdateCommandHandler(ct => videoService.UpdateAsync(smartService, camera, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<IEnumerable<IDictionary<string, string>>> GetListAsync(CameraExtraFieldType cameraExtraFields, CancellationToken cancellationToken)
        {
            // Generic list query restricted to cameras, asking for the extra fields that
            // ToStringArray derives from the given value.
            var options = new ListOptions(ComponentType.Camera)
            {
                ExtraFields = cameraExtraFields.ToStringArray()
            };

            return commandHandler.GetDefaultGetCommandHandler(ct => genericService.GetListAsync(smartService, options, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, int cameraId, CameraImageOptions options, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler(ct => videoService.GetCameraImageAsync(smartService, dvr, cameraId, options, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, DvrCameraModel camera, CameraImageOptions options, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler(ct => videoService.GetCameraImageAsync(smartService, dvr, camera, options, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<CameraImageModel> GetCameraImageAsync(CameraDisplayModel camera, CameraImageOptions options, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler(ct => videoService.GetCameraImageAsync(smartService, camera, options, ct)).ExecuteAsync(cancellationToken);
        }
    }
}
