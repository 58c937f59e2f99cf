/*
 * Requests every panel with a single GET on the Panels segment, carrying the session key; the
 * reply is read as panel entries, the same type the per-gateway query returns.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelDto>
    {
        public GetPanelsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPanelDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelDto>(cancellationToken);
        }
    }
}
