/*
 * Fetches the simple triggers linked to one component. The method sends a GET on
 * SimpleTriggersByComponent with .Id(id) and the session key. The rows come back typed as
 * ArrayOfSmartLinkDataRowDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSimpleTriggerByComponentCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;

        public GetSimpleTriggerByComponentCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The id here identifies the component. A single trigger is fetched by its own id
            // through GetSimpleTriggerCommandQuery instead.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SimpleTriggersByComponent").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
