/*
 * Requests the virtual zones of one panel through Panels, the panel id and VirtualZones, as a GET
 * with the session key, read back as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelVirtualZonesByPanelCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        /// <summary>
        /// Panel id, fixed at construction, so one instance always targets the same panel.
        /// </summary>
        private readonly int id;

        public GetPanelVirtualZonesByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .Endpoint("VirtualZones")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
