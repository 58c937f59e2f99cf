/*
 * Sends a GET carrying only the session key, built from the system's URI, and parses the reply as
 * StringResult. The class takes no constructor arguments, so every instance issues the same
 * request.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ExistEmailNotificationCommandQuery : ICommandQuery<StringResult>
    {
        public ExistEmailNotificationCommandQuery()
        {
        }

        public Task<StringResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<StringResult>(cancellationToken);
        }
    }
}
