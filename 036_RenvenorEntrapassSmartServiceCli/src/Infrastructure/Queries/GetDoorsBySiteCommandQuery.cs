/*
 * Lists the doors of one site as lightweight ArrayOfLightComponentOfDoorDto entries by giving the
 * builder Sites, the site id, and then Doors.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        /// <summary>
        /// This is the site's id, not a door id. GetDoorsFullBySiteCommandQuery takes the same id
        /// but asks DoorsFull for complete ArrayOfDoorDto records.
        /// </summary>
        private readonly int id;

        public GetDoorsBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Sites")
                               .Id(id)
                               .Endpoint("Doors")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
