/*
 * Extension overloads on IVideoManager that fill in defaults and offer blocking forms. Missing
 * tokens become CancellationToken.None, a missing brand becomes BrandType.All, and an ICameraModel
 * argument is reduced to its Id. Each synchronous method wraps the matching async overload in
 * AsyncHelper.RunSync, so it blocks the caller until the manager call completes and cannot be
 * cancelled.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Models.Video;

    public static class VideoManagerExtensions
    {
        #region GetDvrList
        public static Task<IEnumerable<DvrModel>> GetDvrListAsync(this IVideoManager manager, BrandType brandType)
        {
            // CancellationToken.None can never be cancelled, so this call runs until the service
            // answers or fails.
            return manager.GetDvrListAsync(brandType, CancellationToken.None);
        }

        public static IEnumerable<DvrModel> GetDvrList(this IVideoManager manager, BrandType brandType)
        {
            // Blocks the calling thread on the async overload above.
            return AsyncHelper.RunSync(() => manager.GetDvrListAsync(brandType));
        }

        public static Task<IEnumerable<DvrModel>> GetDvrListAsync(this IVideoManager manager, CancellationToken cancellationToken)
        {
            // Without a brand, the query covers BrandType.All.
            return manager.GetDvrListAsync(BrandType.All, cancellationToken);
        }

        public static Task<IEnumerable<DvrModel>> GetDvrListAsync(this IVideoManager manager)
        {
            return manager.GetDvrListAsync(BrandType.All, CancellationToken.None);
        }

        public static IEnumerable<DvrModel> GetDvrList(this IVideoManager manager)
        {
            // The method group binds to the parameterless GetDvrListAsync extension, the only
            // overload needing no further arguments, so this lists all brands.
            return AsyncHelper.RunSync(manager.GetDvrListAsync);
        }

        public static Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(this IVideoManager manager, CameraExtraFieldType cameraExtraFields, BrandType brandType)
        {
            // Routes to the manager's three-argument overload with a token that never cancels.
            return manager.GetDvrListAsync(cameraExtraFields, brandType, CancellationToken.None);
        }

        public static IEnumerable<DvrExtraFieldModel> GetDvrList(this IVideoManager manager, CameraExtraFieldType cameraExtraFields, BrandType brandType)
        {
            return AsyncHelper.RunSync(() => manager.GetDvrListAsync(cameraExtraFields, brandType));
        }

        public static Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(this IVideoManager manager, CameraExtraFieldType cameraExtraFields, CancellationToken cancellationToken)
        {
            // The brand defaults to BrandType.All while the caller's token is kept.
            return manager.GetDvrListAsync(cameraExtraFields, BrandType.All, cancellationToken);
        }

        public static Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(this IVideoManager manager, CameraExtraFieldType cameraExtraFields)
        {
            // Chain: this overload adds None, the one above adds BrandType.All, ending at the
            // manager's full overload.
            return manager.GetDvrListAsync(cameraExtraFields, CancellationToken.None);
        }

        public static IEnumerable<DvrExtraFieldModel> GetDvrList(this IVideoManager manager, CameraExtraFieldType cameraExtraFields)
        {
            // Blocking form of the extra-field list over all brands.
            return AsyncHelper.RunSync(() => manager.GetDvrListAsync(cameraExtraFields));
        }
        #endregion

        #region CameraDisplay
        public static Task<CameraDisplayModel> GetCameraDisplayAsync(this IVideoManager manager, int cameraId)
        {
            return manager.GetCameraDisplayAsync(cameraId, CancellationToken.None);
        }

        public static CameraDisplayModel GetCameraDisplay(this IVideoManager manager, int cameraId)
        {
            // Blocks the thread until the display for the id is returned.
            return AsyncHelper.RunSync(() => manager.GetCameraDisplayAsync(cameraId));
        }

        public static Task<CameraDisplayModel> GetCameraDisplayAsync(this IVideoManager manager, ICameraModel camera, CancellationToken cancellationToken)
        {
            // Only camera.Id is passed on; a null camera throws NullReferenceException here rather
            // than reaching the manager.
            return manager.GetCameraDisplayAsync(camera.Id, cancellationToken);
        }

        public static Task<CameraDisplayModel> GetCameraDisplayAsync(this IVideoManager manager, ICameraModel camera)
        {
            // Goes through the ICameraModel overload above, which then uses the Id.
            return manager.GetCameraDisplayAsync(camera, CancellationToken.None);
        }

        public static CameraDisplayModel GetCameraDisplay(this IVideoManager manager, ICameraModel camera)
        {
            return AsyncHelper.RunSync(() => manager.GetCameraDisplayAsync(camera));
        }
        #endregion

        #region CameraInfo
        public static Task<CameraInfoModel> GetCameraInfoAsync(this IVideoManager manager, int cameraId)
        {
            return manager.GetCameraInfoAsync(cameraId, CancellationToken.None);
        }

        public static CameraInfoModel GetCameraInfo(this IVideoManager manager, int cameraId)
        {
            // Blocking info read by id, with no way to cancel.
            return AsyncHelper.RunSync(() => manager.GetCameraInfoAsync(cameraId));
        }

        public static Task<CameraInfoModel> GetCameraInfoAsync(this IVideoManager manager, ICameraModel camera, CancellationToken cancellationToken)
        {
            // Same reduction to camera.Id as for the display; a null camera throws before the
            // manager is called.
            return manager.GetCameraInfoAsync(camera.Id, cancellationToken);
        }

        public static Task<CameraInfoModel> GetCameraInfoAsync(this IVideoManager manager, ICameraModel camera)
        {
            return manager.GetCameraInfoAsync(camera, CancellationToken.None);
        }

        public static CameraInfoModel GetCameraInfo(this IVideoManager manager, ICameraModel camera)
        {
            return AsyncHelper.RunSync(() => manager.GetCameraInfoAsync(camera));
        }
        #endregion

        #region Update
        public static Task<bool> UpdateAsync(this IVideoManager manager, CameraInfoModel camera)
        {
            // Updates without cancellation; the bool is whatever the manager reports.
            return manager.UpdateAsync(camera, CancellationToken.None);
        }

        public static bool Update(this IVideoManager manager, CameraInfoModel camera)
        {
            // Blocking update: the caller's thread waits for the manager's bool result.
            return AsyncHelper.RunSync(() => manager.UpdateAsync(camera));
        }
        #endregion

        #region GetCameraImage
        public static Task<CameraImageModel> GetCameraImageAsync(this IVideoManager manager, DvrModel dvr, int cameraId, CameraImageOptions options)
        {
            // The dvr and options objects go to the manager untouched; only the token is added.
            return manager.GetCameraImageAsync(dvr, cameraId, options, CancellationToken.None);
        }

        public static CameraImageModel GetCameraImage(this IVideoManager manager, DvrModel dvr, int cameraId, CameraImageOptions options)
        {
            return AsyncHelper.RunSync(() => manager.GetCameraImageAsync(dvr, cameraId, options));
        }

        public static Task<CameraImageModel> GetCameraImageAsync(this IVideoManager manager, DvrModel dvr, ICameraModel camera, CameraImageOptions options, CancellationToken cancellationToken)
        {
            // Reduces the camera to its Id and calls the manager's dvr-plus-id overload, not one
            // that takes a camera object.
            return manager.GetCameraImageAsync(dvr, camera.Id, options, cancellationToken);
        }

        public static Task<CameraImageModel> GetCameraImageAsync(this IVideoManager manager, DvrModel dvr, ICameraModel camera, CameraImageOptions options)
        {
            // Adds a never-cancelling token to the overload above.
            return manager.GetCameraImageAsync(dvr, camera, options, CancellationToken.None);
        }

        public static CameraImageModel GetCameraImage(this IVideoManager manager, DvrModel dvr, ICameraModel camera, CameraImageOptions options)
        {
            return AsyncHelper.RunSync(() => manager.GetCameraImageAsync(dvr, camera, options));
        }

        public static Task<CameraImageModel> GetCameraImageAsync(this IVideoManager manager, CameraDisplayModel camera, CameraImageOptions options)
        {
            // The display model is passed whole, so this form needs no DVR argument.
            return manager.GetCameraImageAsync(camera, options, CancellationToken.None);
        }

        public static CameraImageModel GetCameraImage(this IVideoManager manager, CameraDisplayModel camera, CameraImageOptions options)
        {
            // Blocks until the display-based image request completes.
            return AsyncHelper.RunSync(() => manager.GetCameraImageAsync(camera, options));
        }
        #endregion
    }
}
