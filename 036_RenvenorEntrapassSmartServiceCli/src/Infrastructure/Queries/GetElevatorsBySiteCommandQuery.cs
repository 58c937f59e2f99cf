/*
 * Fetches only the elevators of one site: ExecuteAsync builds Sites, the site id and Elevators on
 * the system's base URI, adds the session key, sends a GET and reads the reply as
 * ArrayOfLightComponentOfDoorDto.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetElevatorsBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        private readonly int id;

        public GetElevatorsBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Site 4 gives Sites, then 4, then Elevators; nothing here checks that the id is
            // positive.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .Endpoint("Elevators")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
