/*
 * Deletes the site with the given integer id by sending a Delete request to the Sites endpoint
 * with the session key, returning the ServiceCommandResultDto task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteSiteCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// This id is the only input; it is set once in the constructor and passed to Id in
        /// ExecuteAsync.
        /// </summary>
        private readonly int id;

        public DeleteSiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
