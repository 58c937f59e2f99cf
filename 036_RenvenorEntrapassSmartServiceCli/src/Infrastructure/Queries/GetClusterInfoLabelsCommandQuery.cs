/*
 * Reads all cluster info labels with a GET to the ClusterInfoLabels endpoint, needing only the
 * session key, and returns them as a ClusterInfoLabelsDto whose Items holds each label.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetClusterInfoLabelsCommandQuery : ICommandQuery<ClusterInfoLabelsDto>
    {
        /// <summary>
        /// The constructor takes nothing; the query has no state of its own.
        /// </summary>
        public GetClusterInfoLabelsCommandQuery()
        {
        }

        public Task<ClusterInfoLabelsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ClusterInfoLabels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery().SendAsync<ClusterInfoLabelsDto>(cancellationToken);
        }
    }
}
