/*
 * Lists the panel components with a GET request to the PanelComponents endpoint, adding no id and
 * no filter. The reply is read into ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///     List access panel component
    /// </summary>
    public class GetPanelComponentsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        public GetPanelComponentsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Without an Id step, this request differs from GetPanelComponentCommandQuery, which
            // adds the id of a single component.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PanelComponents")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
