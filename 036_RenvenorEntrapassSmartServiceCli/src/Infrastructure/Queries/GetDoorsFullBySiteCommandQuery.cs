/*
 * Lists the doors of one site as full DoorDto records in an ArrayOfDoorDto, using the DoorsFull
 * endpoint after Sites and the site id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsFullBySiteCommandQuery : ICommandQuery<ArrayOfDoorDto>
    {
        private readonly int id;

        public GetDoorsFullBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // This is the same chain as GetDoorsBySiteCommandQuery, except for the DoorsFull
            // endpoint name and the result type.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Sites")
                               .Id(id)
                               .Endpoint("DoorsFull")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfDoorDto>(cancellationToken);
        }
    }
}
