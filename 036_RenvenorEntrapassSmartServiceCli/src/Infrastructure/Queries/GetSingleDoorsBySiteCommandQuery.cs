/*
 * Lists the single doors of one site through the SingleDoors endpoint, which follows Sites and the
 * site id. It passes doorOrCab as a URL parameter and returns light ArrayOfLightComponentOfDoorDto
 * entries.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSingleDoorsBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        private readonly int id;
        /// <summary>
        /// This is stored as a string and sent unchanged as the doorOrCab URL parameter. The site
        /// id goes to Id, between the Sites and SingleDoors endpoints.
        /// </summary>
        private readonly string doorOrCab;

        public GetSingleDoorsBySiteCommandQuery(int id, string doorOrCab)
        {
            this.id = id;
            this.doorOrCab = doorOrCab;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Sites")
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
