/*
 * Requests the panels under one gateway: a GET through Gateways, the gateway id and Panels, with
 * the session key, read back as plain panel entries rather than panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelsByGatewayCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelDto>
    {
        /// <summary>
        /// Gateway id for the route, not checked for range.
        /// </summary>
        private readonly int id;

        public GetPanelsByGatewayCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Gateways")
                .Id(id)
                .Endpoint("Panels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelDto>(cancellationToken);
        }
    }
}
