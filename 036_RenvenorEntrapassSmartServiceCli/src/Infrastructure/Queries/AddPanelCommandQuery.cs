/*
 * Creates a panel by giving the builder the Panels endpoint, the stored id and the session key,
 * and then sending the PanelDto as an XML POST body. The command reads the reply back as an
 * IntResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{

    public class AddPanelCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly PanelDto panel;

        public AddPanelCommandQuery(string id, PanelDto panel)
        {
            this.id = id;
            this.panel = panel;
        }

        /// <summary>
        /// The builder calls run in a fixed order: the system's base URI, the endpoint, the id, the
        /// session key and then the body. ToQuery ends the build, and SendAsync sends the request
        /// with the caller's cancellation token.
        /// </summary>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(panel)
                .ToQuery()
               .SendAsync<IntResult>(cancellationToken);
        }
    }
}
