/*
 * Fetches integration details for one panel with a GET request to the IntegrationDetailsByPanel
 * endpoint. The reply is read back as an IntegrationDetailsDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetIntegrationDetailsByPanelCommandQuery : ICommandQuery<IntegrationDetailsDto>
    {
        /// <summary>
        /// Holds the integer panel id that ExecuteAsync sends as the panelID URL parameter.
        /// </summary>
        private readonly int panelID;

        public GetIntegrationDetailsByPanelCommandQuery(int panelID)
        {
            this.panelID = panelID;
        }

        public Task<IntegrationDetailsDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Here the panel id goes into a URL parameter, where the Panels commands instead pass
            // it through the builder's Id step.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("IntegrationDetailsByPanel")
                .SessionKey(sessionKey)
                .UrlParameter("panelID",panelID)
                .Get()
                .ToQuery()
                .SendAsync<IntegrationDetailsDto>(cancellationToken);
        }
    }
}
