/*
 * Gets the outputs of one door as a DoorOutputsDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorOutputsCommandQuery : ICommandQuery<DoorOutputsDto>
    {
        private readonly int id;

        public GetDoorOutputsCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<DoorOutputsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The builder receives Doors, then the door id, then Outputs, in that order. The
            // Owners and Sites queries use the same nesting for their door lists.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Doors")
                               .Id(id)
                               .Endpoint("Outputs")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<DoorOutputsDto>(cancellationToken);
        }
    }
}
