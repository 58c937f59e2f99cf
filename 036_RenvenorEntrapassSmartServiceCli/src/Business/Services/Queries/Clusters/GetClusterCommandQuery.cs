/*
 * Fetches one cluster by the id given at construction, using a GET on the Clusters endpoint with
 * the per-call session key as the sdkey URL parameter, and returns the response read as a
 * ClusterDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Clusters
{
    /// <summary>
    /// Get Cluster command query
    /// </summary>
    public class GetClusterCommandQuery : ICommandQuery<ClusterDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="system"></param>
        /// <param name="clusterId"></param>
        public GetClusterCommandQuery(ISystemBase system, int clusterId)
        {
            this.system = system;
            // clusterId is an int held by value, so the query always targets the id given here,
            // even if the caller's variable changes later.
            this.clusterId = clusterId;
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task<ClusterDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            var query = QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .Id(clusterId)
                .UrlParameter("sdkey", sessionKey)
                .Get().ToQuery();
            return query.SendAsync<ClusterDto>(cancellationToken);
        }
        private readonly ISystemBase system;
        private readonly int clusterId;
    }
}
