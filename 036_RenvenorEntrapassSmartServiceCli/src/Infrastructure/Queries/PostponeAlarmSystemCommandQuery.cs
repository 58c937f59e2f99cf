/*
 * Sends the postpone command for an alarm system. The string id and delay from the constructor
 * both go out as URL parameters of a PUT on PostponeAlarmSystem with the session key, and the
 * reply is typed as ServiceCommandResultDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class PostponeAlarmSystemCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string delay;

        public PostponeAlarmSystemCommandQuery(string id, string delay)
        {
            this.id = id;
            this.delay = delay;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The delay value is supplied twice: once as the delay URL parameter and again to
            // PutXml.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PostponeAlarmSystem")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .UrlParameter("delay", delay)
                .PutXml(delay)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

    }
}
