/*
 * Fetches elevators without any owner or site filter: a GET on the Elevators segment of the
 * system's base URI with the session key, read back as ArrayOfLightComponentOfDoorDto.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetElevatorsCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The class holds no state, so one instance can be reused for any number of calls.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Elevators")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
