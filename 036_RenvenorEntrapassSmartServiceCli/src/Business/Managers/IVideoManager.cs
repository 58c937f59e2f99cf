/*
 * Declares the async camera and DVR operations a video backend offers: listing DVRs by brand,
 * reading and updating one camera's settings by id, and fetching a camera image. Every call takes
 * a cancellation token, and the three image overloads differ only in how the camera is identified.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public interface IVideoManager
    {
        Task<IEnumerable<DvrModel>> GetDvrListAsync(BrandType brandType, CancellationToken cancellationToken);
        /// <summary>
        /// Same listing as above, but returns models carrying the extra camera fields selected in
        /// cameraExtraFields.
        /// </summary>
        Task<IEnumerable<DvrExtraFieldModel>> GetDvrListAsync(CameraExtraFieldType cameraExtraFields, BrandType brandType, CancellationToken cancellationToken);
        Task<CameraDisplayModel> GetCameraDisplayAsync(int cameraId, CancellationToken cancellationToken);

        Task<CameraInfoModel> GetCameraInfoAsync(int cameraId, CancellationToken cancellationToken);
        Task<bool> UpdateAsync(CameraInfoModel camera, CancellationToken cancellationToken);

        Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, int cameraId, CameraImageOptions options, CancellationToken cancellationToken);
        Task<CameraImageModel> GetCameraImageAsync(DvrModel dvr, DvrCameraModel camera, CameraImageOptions options, CancellationToken cancellationToken);
        Task<CameraImageModel> GetCameraImageAsync(CameraDisplayModel camera, CameraImageOptions options, CancellationToken cancellationToken);
    }
}
