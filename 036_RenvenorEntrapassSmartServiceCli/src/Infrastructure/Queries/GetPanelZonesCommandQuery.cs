/*
 * Requests zones across all panels: a GET on Panels then Zones with no id, sent with the session
 * key, the reply deserialized as panel components, with the cancellation token handed to
 * SendAsync.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelZonesCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        public GetPanelZonesCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Endpoint("Zones")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
