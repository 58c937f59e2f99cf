/*
 * Requests virtual keypads across all panels with a GET on Panels then VirtualKeypads and no id,
 * carrying the session key; the reply is deserialized as panel components and the cancellation
 * token passed through.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPanelVirtualKeypadsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        public GetPanelVirtualKeypadsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Endpoint("VirtualKeypads")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
