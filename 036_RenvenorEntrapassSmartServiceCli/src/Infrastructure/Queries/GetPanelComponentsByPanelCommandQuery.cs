/*
 * Lists the components of one panel with a GET request. The request is built from the Panels
 * endpoint, the panel id and then PanelComponents. The reply is read into
 * ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelComponentsByPanelCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelComponentsByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The steps match those in GetPanelComponentsByOwnerCommandQuery, except that the
            // first endpoint is Panels instead of Owners.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .Endpoint("PanelComponents")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
