/*
 * Lists the doors of one owner as full DoorDto records in an ArrayOfDoorDto, using the DoorsFull
 * endpoint after Owners and the owner id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsFullByOwnerCommandQuery : ICommandQuery<ArrayOfDoorDto>
    {
        private readonly int id;

        public GetDoorsFullByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // This is the same chain as GetDoorsByOwnerCommandQuery, except for the DoorsFull
            // endpoint name and the result type.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Owners")
                               .Id(id)
                               .Endpoint("DoorsFull")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfDoorDto>(cancellationToken);
        }
    }
}
