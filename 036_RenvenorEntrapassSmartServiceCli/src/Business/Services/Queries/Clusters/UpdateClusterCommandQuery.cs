/*
 * Sends the whole ClusterDto as an XML PUT to the Clusters endpoint, addressed by the dto's own
 * Id, with the per-call session key as the sdkey URL parameter, and returns the
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Clusters
{
    /// <summary>
    /// Command to update a cluster
    /// </summary>
    public class UpdateClusterCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="system"></param>
        /// <param name="dto"></param>
        public UpdateClusterCommandQuery(ISystemBase system, ClusterDto dto)
        {
            this.system = system;
            // The dto reference is stored, not copied, so edits the caller makes to it before
            // ExecuteAsync runs change both the target id and the body that is sent.
            this.dto = dto;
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
                .Id(dto.Id)
                .UrlParameter("sdkey", sessionKey)
                .PutXml(dto).ToQuery();
            return query.SendAsync<ServiceCommandResult>(cancellationToken);
        }
        private readonly ISystemBase system;
        private readonly ClusterDto dto;
    }
}
