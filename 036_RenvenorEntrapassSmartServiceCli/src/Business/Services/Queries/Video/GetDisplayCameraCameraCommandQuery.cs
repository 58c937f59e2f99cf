/*
 * Loads display settings for one camera as a DisplayCameraDto by sending a GET to the
 * DisplayCamera endpoint with the given camera id and the session key as sdkey.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    public class GetDisplayCameraCameraCommandQuery : ICommandQuery<DisplayCameraDto>
    {
        private readonly ISystemBase system;
        private readonly int cameraId;
        public GetDisplayCameraCameraCommandQuery(ISystemBase system, int cameraId)
        {
            this.system = system;
            this.cameraId = cameraId;
        }

        public Task<DisplayCameraDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Uses the DisplayCamera endpoint rather than Cameras, which GetCameraInfoCommandQuery
            // reads for a camera id and returns as CameraInfoDto.
            var query = QueryBuilder.Create(system.Uri).Endpoint("DisplayCamera").Id(cameraId).UrlParameter("sdkey", sessionKey).Get().ToQuery();
            return query.SendAsync<DisplayCameraDto>(cancellationToken);
        }
    }
}
