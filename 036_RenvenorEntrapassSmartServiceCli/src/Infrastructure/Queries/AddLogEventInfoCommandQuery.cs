/*
 * Posts a log-and-event record. The DTO captured at construction is handed to PostXml as the body
 * for the "LogAndEvents" endpoint, along with the caller's session key. The returned task
 * completes when SendAsync does and carries no result value, so callers learn only that the
 * request finished.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddLogEventInfoCommandQuery : ICommandQuery
    {
        private readonly LogEventInfoDto logEventInfo;
        public AddLogEventInfoCommandQuery(LogEventInfoDto logEventInfo)
        {
            this.logEventInfo = logEventInfo;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("LogAndEvents")
                               .SessionKey(sessionKey)
                               .PostXml(logEventInfo)
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }
    }
}
