/*
 * Retrieves the roll-call list with no arguments. It sends a GET on GetRollCall carrying only the
 * session key, and the task from SendAsync is typed as RollCallsDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetRollCallCommandQuery : ICommandQuery<RollCallsDto>
    {
        public Task<RollCallsDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Because the class holds no state, one instance can be reused for any number of
            // calls.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("GetRollCall")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<RollCallsDto>(cancellationToken);
        }
    }
}
