/*
 * Sends a GET request to the PanelUsers endpoint with the session key and a panelID URL parameter.
 * The reply is read back as a PanelUsersDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///     List Users by Access Panel
    /// </summary>
    public class GetListUserForPanelCommandQuery : ICommandQuery<PanelUsersDto>
    {
        /// <summary>
        /// Held as a string, while GetIntegrationDetailsByPanelCommandQuery keeps its panelID as an
        /// integer.
        /// </summary>
        private readonly string panelID;

        public GetListUserForPanelCommandQuery(string panelID)
        {
            this.panelID = panelID;
        }

        public Task<PanelUsersDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The panel id goes into the URL parameter just as it was given, and the constructor
            // does no checks on it.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PanelUsers")
                .SessionKey(sessionKey)
                .UrlParameter("panelID", panelID)
                .Get()
                .ToQuery()
                .SendAsync<PanelUsersDto>(cancellationToken);
        }
    }
}
