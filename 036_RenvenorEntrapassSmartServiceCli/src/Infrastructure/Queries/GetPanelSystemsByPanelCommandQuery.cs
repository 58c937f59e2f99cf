/*
 * Requests the systems of one panel: a GET through Panels, the panel id and Systems, carrying the
 * session key, with the reply read as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelSystemsByPanelCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelSystemsByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// Segment order matters: the id must sit between Panels and Systems, so moving the Id call
        /// changes the resource requested.
        /// </summary>
        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .Endpoint("Systems")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
