/*
 * Lists panel outputs for one owner with a GET that chains the Owners endpoint, the owner id
 * through Id(), then Panels and Outputs, and reads the reply as
 * ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelOutputsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        /// <summary>
        /// The owner id is an int, so no null case exists, and its position directly after Owners
        /// in the chain is what ties it to that endpoint.
        /// </summary>
        private readonly int id;

        public GetPanelOutputsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("Owners").Id(id).Endpoint("Panels").Endpoint("Outputs").SessionKey(sessionKey).Get().ToQuery().SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
