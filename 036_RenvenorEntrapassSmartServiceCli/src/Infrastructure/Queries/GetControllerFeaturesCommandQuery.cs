/*
 * Fetches one controller's features with a GET to "ControllersFeatures" followed by the integer
 * id. The reply is read as a single ControllerFeaturesDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetControllerFeaturesCommandQuery : ICommandQuery<ControllerFeaturesDto>
    {
        private readonly int id;

        public GetControllerFeaturesCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ControllerFeaturesDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The same endpoint without an id is used by GetControllersFeaturesCommandQuery, which
            // reads a ControllersFeaturesDto list instead.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllersFeatures").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ControllerFeaturesDto>(cancellationToken);
        }
    }
}
