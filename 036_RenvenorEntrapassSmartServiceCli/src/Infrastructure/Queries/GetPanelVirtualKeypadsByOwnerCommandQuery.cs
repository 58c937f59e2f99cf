/*
 * Requests the virtual keypads of the panels tied to one owner: a GET through Owners, the owner
 * id, Panels and VirtualKeypads, with the session key, read back as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelVirtualKeypadsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        /// <summary>
        /// Owner id for the second segment, immutable after construction and not validated.
        /// </summary>
        private readonly int id;

        public GetPanelVirtualKeypadsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Panels")
                .Endpoint("VirtualKeypads")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
