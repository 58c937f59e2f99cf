/*
 * Requests the zones of the panels tied to one owner: a GET through Owners, the owner id, Panels
 * and Zones, with the session key, read back as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelZonesByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        /// <summary>
        /// Owner id, not a panel id: it follows Owners in the route.
        /// </summary>
        private readonly int id;

        public GetPanelZonesByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Panels")
                .Endpoint("Zones")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
