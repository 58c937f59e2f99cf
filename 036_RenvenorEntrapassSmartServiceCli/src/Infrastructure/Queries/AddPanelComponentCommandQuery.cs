/*
 * Adds a panel component by posting the PanelComponentDto as XML to the PanelComponents endpoint,
 * together with a string id and the session key. The reply is read back as an IntResult, the same
 * way AddPanelCommandQuery reads its reply.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{

    public class AddPanelComponentCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// Held as a string here, while the get and delete commands for panel components take an
        /// integer id.
        /// </summary>
        private readonly string id;
        private readonly PanelComponentDto panelComponent;

        public AddPanelComponentCommandQuery(string id, PanelComponentDto panelComponent)
        {
            this.id = id;
            this.panelComponent = panelComponent;
        }

        /// <summary>
        /// The request is built in order: the system URI, the endpoint, the id, the session key and
        /// the XML body. Only then does ToQuery turn it into a query that SendAsync can send.
        /// </summary>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PanelComponents")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(panelComponent)
                .ToQuery()
               .SendAsync<IntResult>(cancellationToken);
        }
    }
}
