/*
 * Lists the partitions of one panel with a GET request. The request is built from the Panels
 * endpoint, the panel id and then Partitions. The reply is read into
 * ArrayOfLightComponentOfPanelComponentDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPanelPartitionsByPanelCommandQuery : ICommandQuery<ArrayOfLightComponentOfPanelComponentDto>
    {
        private readonly int id;

        public GetPanelPartitionsByPanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfPanelComponentDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The panel id goes between the two Endpoint calls; without it, the request matches
            // the one GetPanelPartitionsCommandQuery sends.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .Endpoint("Partitions")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfPanelComponentDto>(cancellationToken);
        }
    }
}
