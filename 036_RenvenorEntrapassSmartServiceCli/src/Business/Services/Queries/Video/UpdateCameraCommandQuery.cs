/*
 * Sends an edited CameraInfoDto to the Cameras endpoint as an XML PUT and returns the reply as a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    public class UpdateCameraCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly CameraInfoDto dto;

        public UpdateCameraCommandQuery(ISystemBase system, CameraInfoDto dto)
        {
            this.system = system;
            this.dto = dto;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // The target id is taken from dto.Id, so a null dto fails here, and the body and the
            // id always come from the same object.
            var query = QueryBuilder.Create(system.Uri).Endpoint("Cameras").Id(dto.Id).UrlParameter("sdkey", sessionKey).PutXml(dto).ToQuery();
            return query.SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
