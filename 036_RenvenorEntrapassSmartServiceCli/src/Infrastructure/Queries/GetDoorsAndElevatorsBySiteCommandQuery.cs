/*
 * Fetches the doors and elevators of one site: ExecuteAsync starts from the system's base URI,
 * adds the Sites segment, the site id and DoorsAndElevators, attaches the session key, and sends a
 * GET read back as ArrayOfLightComponentOfDoorDto.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsAndElevatorsBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        private readonly int id;

        public GetDoorsAndElevatorsBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Only the first segment differs from the owner variant; site 3 gives Sites, then 3,
            // then DoorsAndElevators.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .Endpoint("DoorsAndElevators")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
