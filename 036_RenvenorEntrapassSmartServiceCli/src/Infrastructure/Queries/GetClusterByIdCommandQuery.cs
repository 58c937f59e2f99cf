/*
 * Fetches one cluster with a GET to the Clusters endpoint for the integer id and reads the reply
 * as a ClusterDto, whose XmlRoot expects a Cluster element.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetClusterByIdCommandQuery : ICommandQuery<ClusterDto>
    {
        private readonly int id;

        public GetClusterByIdCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// The same endpoint without an id is what GetClustersCommandQuery uses to list clusters.
        /// </summary>
        public Task<ClusterDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery().SendAsync<ClusterDto>(cancellationToken);
        }
    }
}
