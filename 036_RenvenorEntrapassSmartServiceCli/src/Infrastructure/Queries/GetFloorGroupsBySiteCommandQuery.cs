/*
 * Lists the floor groups of one site: the builder chain names Sites, then the site id, then
 * FloorGroups, and sends a Get with the session key, so the task yields an
 * ArrayOfLightComponentOfFloorGroupDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetFloorGroupsBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfFloorGroupDto>
    {
        private readonly int id;

        public GetFloorGroupsBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfFloorGroupDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Only the site id varies between calls; every other step in the chain is fixed.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .Endpoint("FloorGroups")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfFloorGroupDto>(cancellationToken);
        }
    }
}
