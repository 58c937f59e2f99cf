/*
 * Updates one panel component. The string id follows the PanelComponents endpoint, the session key
 * is attached, and the PanelComponentDto goes to PutXml, with the reply typed as
 * ServiceCommandResultDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdatePanelComponentCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly PanelComponentDto panelComponent;

        public UpdatePanelComponentCommandQuery(string id, PanelComponentDto panelComponent)
        {
            this.id = id;
            this.panelComponent = panelComponent;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The path uses the constructor id, and nothing here compares it with any id carried
            // inside panelComponent.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PanelComponents")
                .Id(this.id)
                .SessionKey(sessionKey)
                .PutXml(panelComponent)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

    }
}
