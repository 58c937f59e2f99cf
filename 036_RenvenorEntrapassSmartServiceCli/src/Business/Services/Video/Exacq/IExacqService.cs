/*
 * Declares two ways to fetch a camera image as raw bytes, each taking image options and a required
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq
{
    public interface IExacqService
    {
        Task<byte[]> GetImageAsync(
            CameraDisplayModel camera,
            CameraImageOptions options, 
            CancellationToken cancellationToken);

        /// <summary>
        /// This overload takes the DVR and one of its cameras as separate arguments.
        /// </summary>
        Task<byte[]> GetImageAsync(
            DvrModel dvr, 
            DvrCameraModel camera, 
            CameraImageOptions options, 
            CancellationToken cancellationToken);
    }
}
