/*
 * Lists the single doors of one owner through the SingleDoors endpoint, which follows Owners and
 * the owner id. It passes doorOrCab as a URL parameter and returns light
 * ArrayOfLightComponentOfDoorDto entries.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSingleDoorsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        private readonly int id;
        /// <summary>
        /// This is stored as a string and sent unchanged as the doorOrCab URL parameter. The owner
        /// id goes to Id, between the Owners and SingleDoors endpoints.
        /// </summary>
        private readonly string doorOrCab;

        public GetSingleDoorsByOwnerCommandQuery(int id, string doorOrCab)
        {
            this.id = id;
            this.doorOrCab = doorOrCab;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Owners")
                               .Id(id)
                               .Endpoint("SingleDoors")
                               .SessionKey(sessionKey)
                               .UrlParameter("doorOrCab", doorOrCab)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
