/*
 * Pairs IVideoService's cancellable async methods with blocking wrappers and with async overloads
 * that drop the token parameter. The blocking wrappers pass a lambda to AsyncHelper.RunSync. The
 * async overloads return the service's task directly without awaiting it, so awaiting is left to
 * the caller. The camera display, info, image and update wrappers and the extra-field DVR-list
 * pair first pass service to Guard.ArgumentNullException; the rest call through without that step.
 * Where a wrapper supplies the token itself, it uses CancellationToken.None or
 * default(CancellationToken), which are the same value.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
    using Renvenor.Entrapass.SmartService.Client.Business.Services;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video;

    public static class VideoServiceExtensions
    {
        /// <summary>
        /// ownerId defaults to 0 and both flags default to false; these and extraFields are
        /// forwarded positionally to GetListOwnerByAsync.
        /// </summary>
        public static IEnumerable<CameraModel> GetListOwnerBy(
            this IVideoService service,
            int ownerId = 0,
            bool includeUndefined = false,
            bool associateGroup = false,
            CameraExtraFieldType extraFields = CameraExtraFieldType.Standard,
            CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(() => service.GetListOwnerByAsync(ownerId, includeUndefined, associateGroup, extraFields));
        }

        /// <summary>
        /// The Guard check runs as soon as this method is called, before any task exists, and the
        /// service's task is returned as is with an explicit default token.
        /// </summary>
        public static Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(
            this IVideoService service,
            CameraExtraFieldType cameraExtraFields,
            BrandType brandType)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return service.GetDvrListAsync(cameraExtraFields, brandType, default(CancellationToken));
        }

        /// <summary>
        /// This overload has no extra-field argument, so it calls the brand-only GetDvrListAsync
        /// and yields DvrModel items rather than DvrExtraFieldModel.
        /// </summary>
        public static IEnumerable<DvrModel> GetDvrList(this IVideoService service, BrandType brandType)
        {
            return AsyncHelper.RunSync(() => service.GetDvrListAsync(brandType));
        }

        /// <summary>
        /// It uses the same brand filter as the overload above but calls the two-argument
        /// GetDvrListAsync, whose items are DvrExtraFieldModel, and service goes through Guard
        /// first.
        /// </summary>
        public static IEnumerable<DvrExtraFieldModel> GetDvrList(this IVideoService service, CameraExtraFieldType cameraExtraFields, BrandType brandType)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return AsyncHelper.RunSync(() => service.GetDvrListAsync(cameraExtraFields, brandType));
        }

        public static DisplayVideoViewModel GetDisplayView(this IVideoService service, int videoViewId)
        {
            return AsyncHelper.RunSync(() => service.GetDisplayViewAsync(videoViewId));
        }

        /// <summary>
        /// Takes a single videoViewId yet returns a list of VideoViewModel from
        /// GetVideoViewListAsync.
        /// </summary>
        public static IEnumerable<VideoViewModel> GetVideoViewList(this IVideoService service, int videoViewId)
        {
            return AsyncHelper.RunSync(() => service.GetVideoViewListAsync(videoViewId));
        }

        /// <summary>
        /// The extra-field selection is fixed at VideoViewExtraFieldType.Standard, so callers of
        /// this wrapper cannot request other fields.
        /// </summary>
        public static IEnumerable<VideoViewFieldModel> GetViewFieldModelList(this IVideoService service, CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(() => service.GetVideoViewFieldModelListAsync(VideoViewExtraFieldType.Standard));
        }

        public static DvrDetailsModel GetDvrDetails(this IVideoService service, int dvrId)
        {
            return AsyncHelper.RunSync(() => service.GetDvrDetailsAsync(dvrId));
        }

        /// <summary>
        /// This async overload takes no token and forwards CancellationToken.None, so the returned
        /// task cannot be cancelled through this call.
        /// </summary>
        public static Task<CameraDisplayModel> GetCameraDisplayAsync(this IVideoService service, int cameraId)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return service.GetCameraDisplayAsync(cameraId, CancellationToken.None);
        }

        public static CameraDisplayModel GetCameraDisplay(this IVideoService service, int cameraId)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return AsyncHelper.RunSync(() => service.GetCameraDisplayAsync(cameraId, default(CancellationToken)));
        }

        public static Task<CameraInfoModel> GetCameraInfoAsync(this IVideoService service, int cameraId)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return service.GetCameraInfoAsync(cameraId, CancellationToken.None);
        }

        public static CameraInfoModel GetCameraInfo(this IVideoService service, int cameraId)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return AsyncHelper.RunSync(() => service.GetCameraInfoAsync(cameraId, default(CancellationToken)));
        }

        /// <summary>
        /// The three image overloads identify the camera differently: a DVR plus a camera id, a DVR
        /// plus a DvrCameraModel, or a CameraDisplayModel alone. Each forwards options unchanged
        /// without a token.
        /// </summary>
        public static Task<CameraImageModel> GetCameraImageAsync(this IVideoService service, DvrModel dvr, int cameraId, CameraImageOptions options)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return service.GetCameraImageAsync(dvr, cameraId, options, CancellationToken.None);
        }

        public static Task<CameraImageModel> GetCameraImageAsync(this IVideoService service, DvrModel dvr, DvrCameraModel camera, CameraImageOptions options)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return service.GetCameraImageAsync(dvr, camera, options, CancellationToken.None);
        }

        public static Task<CameraImageModel> GetCameraImageAsync(this IVideoService service, CameraDisplayModel camera, CameraImageOptions options)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return service.GetCameraImageAsync(camera, options, CancellationToken.None);
        }

        /// <summary>
        /// The blocking image overloads mirror the three async ones argument for argument, each
        /// after the same Guard check.
        /// </summary>
        public static CameraImageModel GetCameraImage(this IVideoService service, DvrModel dvr, int cameraId, CameraImageOptions options)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return AsyncHelper.RunSync(() => service.GetCameraImageAsync(dvr, cameraId, options, default(CancellationToken)));
        }

        public static CameraImageModel GetCameraImage(this IVideoService service, DvrModel dvr, DvrCameraModel camera, CameraImageOptions options)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return AsyncHelper.RunSync(() => service.GetCameraImageAsync(dvr, camera, options, default(CancellationToken)));
        }

        public static CameraImageModel GetCameraImage(this IVideoService service, CameraDisplayModel camera, CameraImageOptions options)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return AsyncHelper.RunSync(() => service.GetCameraImageAsync(camera, options, default(CancellationToken)));
        }

        /// <summary>
        /// videoViewId is a sequence of ids and goes to AddViewAsync along with the view model; the
        /// bool result is returned unchanged.
        /// </summary>
        public static bool AddVideoView(this IVideoService service, IEnumerable<int> videoViewId, VideoViewModel videoModel)
        {
            return AsyncHelper.RunSync(() => service.AddViewAsync(videoViewId, videoModel));
        }

        /// <summary>
        /// Returns the service's update task unawaited after the Guard check, supplying
        /// CancellationToken.None.
        /// </summary>
        public static Task<bool> UpdateAsync(this IVideoService service, CameraInfoModel camera)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return service.UpdateAsync(camera, CancellationToken.None);
        }

        /// <summary>
        /// In this blocking update, the bool is whatever UpdateAsync yields, and service is checked
        /// by Guard before RunSync is entered.
        /// </summary>
        public static bool Update(this IVideoService service, CameraInfoModel camera)
        {
            Guard.ArgumentNullException(service, nameof(service));
            return AsyncHelper.RunSync(() => service.UpdateAsync(camera, default(CancellationToken)));
        }

        /// <summary>
        /// Unlike the camera wrappers, DeleteView and AddVideoView skip the Guard call and go
        /// straight to RunSync.
        /// </summary>
        public static bool DeleteView(this IVideoService service, int videoViewId)
        {
            return AsyncHelper.RunSync(() => service.DeleteViewAsync(videoViewId));
        }
    }
}
