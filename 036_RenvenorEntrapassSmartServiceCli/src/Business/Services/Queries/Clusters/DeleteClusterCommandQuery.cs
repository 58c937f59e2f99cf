/*
 * Sends a DELETE for one cluster, addressed by the cluster id given at construction under the
 * Clusters endpoint, with the session key from ExecuteAsync as the sdkey URL parameter, and
 * returns the ServiceCommandResult the service sends back.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Clusters
{
    /// <summary>
    /// Command to delete a Cluster
    /// </summary>
    public class DeleteClusterCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="system"></param>
        /// <param name="clusterId"></param>
        public DeleteClusterCommandQuery(ISystemBase system, int clusterId)
        {
            this.system = system;
            this.clusterId = clusterId;
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            var query = QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .Id(clusterId)
                .UrlParameter("sdkey", sessionKey)
                .Delete().ToQuery();
            // ExecuteAsync is not marked async, so the task from SendAsync is handed back as is,
            // and anything thrown while building the query is raised at the call itself rather
            // than through a task.
            return query.SendAsync<ServiceCommandResult>(cancellationToken);
        }
        private readonly ISystemBase system;
        private readonly int clusterId;
    }
}
