/*
 * Lists the doors of one owner as lightweight ArrayOfLightComponentOfDoorDto entries by giving the
 * builder Owners, the owner id, and then Doors.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        /// <summary>
        /// This is the owner's id, not a door id. GetDoorsFullByOwnerCommandQuery takes the same id
        /// but asks DoorsFull for complete ArrayOfDoorDto records.
        /// </summary>
        private readonly int id;

        public GetDoorsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Owners")
                               .Id(id)
                               .Endpoint("Doors")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
