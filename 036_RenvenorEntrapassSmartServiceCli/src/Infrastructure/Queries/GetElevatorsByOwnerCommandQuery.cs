/*
 * Fetches only the elevators of one owner: ExecuteAsync builds Owners, the owner id and Elevators
 * on the system's base URI, adds the session key and sends a GET. The reply uses the same
 * ArrayOfLightComponentOfDoorDto as the door queries.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetElevatorsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        private readonly int id;

        public GetElevatorsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Owner 12 gives the path Owners, then 12, then Elevators; the int id is fixed at
            // construction and reused on every call.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Elevators")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
