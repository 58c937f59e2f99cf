/*
 * Requests the points of one panel: a GET on the system's base URI through the segments Panels,
 * the id and Points, with the session key attached, returning the reply as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelPointsByPanelCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        /// <summary>
        /// Set once in the constructor and never checked, so zero or negative values go into the
        /// request as given.
        /// </summary>
        private readonly int id;

        public GetPanelPointsByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .Endpoint("Points")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
