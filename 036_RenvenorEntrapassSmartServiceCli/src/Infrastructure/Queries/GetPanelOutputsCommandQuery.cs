/*
 * Lists panel outputs without any id: a GET on Panels then Outputs under the caller's session key,
 * read as ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// With no constructor arguments and no fields, every instance builds exactly the same request.
    /// </summary>
    public class GetPanelOutputsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("Panels").Endpoint("Outputs").SessionKey(sessionKey).Get().ToQuery().SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
