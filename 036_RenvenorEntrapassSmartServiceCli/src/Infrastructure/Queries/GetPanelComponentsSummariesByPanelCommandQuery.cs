/*
 * Fetches the component summaries of one panel with a GET request. The request is built from the
 * Panels endpoint, the panel id and then PanelComponentsSummaries. The reply is read into
 * PanelComponentSummariesDto and not into the light component array.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelComponentsSummariesByPanelCommandQuery : ICommandQuery<PanelComponentSummariesDto>
    {
        private readonly int id;

        public GetPanelComponentsSummariesByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<PanelComponentSummariesDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The panel id has to come before the PanelComponentsSummaries step so that the
            // summaries apply to that panel.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .Endpoint("PanelComponentsSummaries")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<PanelComponentSummariesDto>(cancellationToken);
        }
    }
}
