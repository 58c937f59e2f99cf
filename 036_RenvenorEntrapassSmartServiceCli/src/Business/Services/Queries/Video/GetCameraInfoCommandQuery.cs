/*
 * Fetches one camera's details as a CameraInfoDto through a GET on the Cameras endpoint, with the
 * camera id attached through Id and the session key as sdkey.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    public class GetCameraInfoCommandQuery : ICommandQuery<CameraInfoDto>
    {
        private readonly ISystemBase system;

        /// <summary>
        /// Fixed at construction, so reading another camera needs a new query object.
        /// </summary>
        private readonly int cameraId;

        public GetCameraInfoCommandQuery(ISystemBase system, int cameraId)
        {
            this.system = system;
            this.cameraId = cameraId;
        }

        public Task<CameraInfoDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            var query = QueryBuilder.Create(system.Uri).Endpoint("Cameras").Id(cameraId).UrlParameter("sdkey", sessionKey).Get().ToQuery();
            return query.SendAsync<CameraInfoDto>(cancellationToken);
        }
    }
}
