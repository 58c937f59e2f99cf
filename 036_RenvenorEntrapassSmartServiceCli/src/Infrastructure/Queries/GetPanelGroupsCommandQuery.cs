/*
 * Lists the panel groups with a GET request that uses the Panels endpoint and then Groups, with no
 * id. The reply is read into ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///     List access panel group
    /// </summary>
    public class GetPanelGroupsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        public GetPanelGroupsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The two Endpoint calls come one right after the other, because no id goes between
            // them.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Endpoint("Groups")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
