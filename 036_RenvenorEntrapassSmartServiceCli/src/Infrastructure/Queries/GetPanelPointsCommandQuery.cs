/*
 * Requests the points across all panels: the same Panels then Points route as the per-panel query
 * but with no id segment, sent as a GET with the session key and read as panel components.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelPointsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        public GetPanelPointsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Endpoint("Points")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
