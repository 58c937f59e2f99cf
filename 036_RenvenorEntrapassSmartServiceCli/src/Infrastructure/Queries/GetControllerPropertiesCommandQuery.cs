/*
 * Fetches one controller's capacity limits with a GET to "ControllerProperties" followed by the
 * integer id. The reply is read into ControllerPropertiesDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetControllerPropertiesCommandQuery : ICommandQuery<ControllerPropertiesDto>
    {
        private readonly int id;

        public GetControllerPropertiesCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ControllerPropertiesDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The endpoint is singular "ControllerProperties", while features and default configs
            // use the plural "Controllers" prefix.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllerProperties").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllerPropertiesDto>(cancellationToken);
        }
    }
}
