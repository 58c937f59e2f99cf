/*
 * Lists the panel groups of one owner with a GET request. The request is built from the Owners
 * endpoint, the owner id, Panels and then Groups. The reply is read into
 * ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelGroupsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelGroupsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Two Endpoint calls come after the id, and they follow the same pattern as the
            // partition and point queries for an owner.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Panels")
                .Endpoint("Groups")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
