/*
 * Lists the panel partitions with a GET request that uses the Panels endpoint and then Partitions,
 * with no id. The reply is read into ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///     List access panel partitions
    /// </summary>
    public class GetPanelPartitionsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        public GetPanelPartitionsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Only the session key and the two endpoint names shape this request, because the
            // command holds no state of its own.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Endpoint("Partitions")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
