/*
 * Sends a ClusterDto as an XML PUT body to the Clusters endpoint for the given id; since
 * ClusterDto leaves out null fields, only the assigned fields are sent.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateClusterCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly ClusterDto cluster;

        public UpdateClusterCommandQuery(string id, ClusterDto cluster)
        {
            this.id = id;
            this.cluster = cluster;
        }

        /// <summary>
        /// Unlike AddClusterCommandQuery, which posts and returns IntResult, this uses PUT and
        /// returns a ServiceCommandResultDto.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .Id(id)
                .SessionKey(sessionKey)
                .PutXml(cluster)
                .ToQuery().SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
