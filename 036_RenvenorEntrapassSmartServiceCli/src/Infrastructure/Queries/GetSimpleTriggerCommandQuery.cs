/*
 * Fetches one simple trigger by integer id. It issues a GET on SimpleTriggers with .Id(id) and the
 * session key, and returns SendAsync's task typed as SimpleTriggerDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSimpleTriggerCommandQuery : ICommandQuery<SimpleTriggerDto>
    {
        private readonly int id;

        public GetSimpleTriggerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<SimpleTriggerDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The id is the trigger's own id, not a component id as in
            // GetSimpleTriggerByComponentCommandQuery.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SimpleTriggers").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<SimpleTriggerDto>(cancellationToken);
        }
    }
}
