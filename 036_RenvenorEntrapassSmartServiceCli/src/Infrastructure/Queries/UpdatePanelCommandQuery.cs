/*
 * Updates one panel. ExecuteAsync places the string id after the Panels endpoint, adds the session
 * key and passes the PanelDto to PutXml, returning the reply as ServiceCommandResultDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdatePanelCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly PanelDto panel;

        public UpdatePanelCommandQuery(string id, PanelDto panel)
        {
            this.id = id;
            this.panel = panel;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // When XmlSerializer writes the panel, PanelDto's ShouldSerialize methods decide which
            // elements go out, so null fields are absent while PanelConnection is always present.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(this.id)
                .SessionKey(sessionKey)
                .PutXml(panel)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
            
        }

    }
}
