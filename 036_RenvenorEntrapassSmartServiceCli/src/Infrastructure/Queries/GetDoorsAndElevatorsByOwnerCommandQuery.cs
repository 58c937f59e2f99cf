/*
 * Fetches the doors and elevators linked to one owner: ExecuteAsync starts from the system's base
 * URI, adds the Owners segment, the owner id and the DoorsAndElevators segment, attaches the
 * session key, and sends a GET whose reply is read as ArrayOfLightComponentOfDoorDto.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsAndElevatorsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        private readonly int id;

        public GetDoorsAndElevatorsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The id sits between the two Endpoint calls, so id 7 gives Owners, then 7, then
            // DoorsAndElevators in that order.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("DoorsAndElevators")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
