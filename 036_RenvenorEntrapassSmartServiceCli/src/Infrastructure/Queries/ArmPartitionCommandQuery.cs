/*
 * Arms one partition: a PUT with no body to ArmPartition, carrying the session key and the id as a
 * URL parameter, with the reply typed as ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ArmPartitionCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public ArmPartitionCommandQuery(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// The id goes into the query string through UrlParameter, not through Id() as in the card
        /// queries.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ArmPartition")
                .SessionKey(sessionKey)
                .UrlParameter("id", this.id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
