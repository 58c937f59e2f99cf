/*
 * Lists the outputs of one panel with a GET that chains Panels, the panel id through Id(), then
 * Outputs, and reads the reply as ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelOutputsByPanelCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelOutputsByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The only difference from GetPanelOutputsCommandQuery is the Id() call after Panels;
            // the rest of the chain is the same.
            return QueryBuilder.Create(system.Uri).Endpoint("Panels").Id(id).Endpoint("Outputs").SessionKey(sessionKey).Get().ToQuery().SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
