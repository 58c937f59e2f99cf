/*
 * Deletes a cluster by sending a DELETE to the Clusters endpoint with an integer id and the
 * session key, returning the ServiceCommandResultDto the service replies with.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteClusterCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Unlike add and update, which take the id as text, this query takes an int.
        /// </summary>
        private readonly int id;

        public DeleteClusterCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Clusters")
                .Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery().SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
