/*
 * GETs a single scheduler from ActionScheduler with the id as a URL parameter, the same addressing
 * the add, update and delete scheduler queries use. The response Stream is returned unparsed, so
 * reading it is left to the caller.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetActionSchedulerCommandQuery : ICommandQuery<Stream>
    {
        private readonly string id;

        public GetActionSchedulerCommandQuery(string id)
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
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
