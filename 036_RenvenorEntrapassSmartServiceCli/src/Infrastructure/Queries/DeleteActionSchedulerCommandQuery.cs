/*
 * Calls Delete on the ActionScheduler endpoint with the id as an id URL parameter, addressing a
 * scheduler the same way as the add, get and update scheduler queries. The raw response Stream is
 * returned without deserializing it.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteActionSchedulerCommandQuery : ICommandQuery<Stream>
    {
        private readonly string id;

        public DeleteActionSchedulerCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ActionScheduler")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Delete()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
