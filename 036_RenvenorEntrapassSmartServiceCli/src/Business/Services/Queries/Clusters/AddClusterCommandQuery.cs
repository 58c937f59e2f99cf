/*
 * Sends a new cluster to the service. The request targets the Clusters endpoint, carries the
 * session key as the sdkey URL parameter and hands the stored ClusterDto to PostXml; the reply is
 * read as an IntResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Clusters
{
    public class AddClusterCommandQuery : ICommandQuery<IntResult>
    {
        private readonly ISystemBase system;
        private readonly ClusterDto dto;

        public AddClusterCommandQuery(ISystemBase system, ClusterDto dto)
        {
            this.system = system;
            this.dto = dto;
        }

        /// <summary>
        /// Nothing is sent until this runs. Id() is called here with no argument, while the
        /// commissioning add passes the record's ComponentId.
        /// </summary>
        public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .Id()
                .UrlParameter("sdkey", sessionKey)
                .PostXml(dto)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
