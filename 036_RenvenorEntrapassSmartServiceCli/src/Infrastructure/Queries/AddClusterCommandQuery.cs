/*
 * Creates a cluster by posting a ClusterDto as XML to the Clusters endpoint under the given id and
 * session key, and returns the IntResult the service sends back.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddClusterCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// The id is text here, while the delete and get-by-id cluster queries take an int.
        /// </summary>
        private readonly string id;
        private readonly ClusterDto cluster;

        public AddClusterCommandQuery(string id, ClusterDto cluster)
        {
            this.id = id;
            this.cluster = cluster;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(cluster)
                .ToQuery().SendAsync<IntResult>(cancellationToken);
        }
    }
}
