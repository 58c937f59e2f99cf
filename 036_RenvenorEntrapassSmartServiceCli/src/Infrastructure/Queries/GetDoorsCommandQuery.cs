/*
 * Requests the Doors endpoint with no id or parameters and returns the light door list. It holds
 * no state, so one instance can serve any number of calls.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Doors")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
