/*
 * Requests the virtual zones of the panels tied to one owner: a GET through Owners, the owner id,
 * Panels and VirtualZones, with the session key, read back as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelVirtualZonesByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelVirtualZonesByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// The system argument is dereferenced directly for its Uri, so a null system throws before
        /// any request is built.
        /// </summary>
        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Panels")
                .Endpoint("VirtualZones")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
