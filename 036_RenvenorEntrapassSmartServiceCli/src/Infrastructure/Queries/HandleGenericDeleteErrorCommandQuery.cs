/*
 * Sends a DELETE with the session key to the endpoint named "*". It implements the non-generic
 * ICommandQuery, so the task carries no result.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class HandleGenericDeleteErrorCommandQuery : ICommandQuery
    {
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Delete() replaces the Get() used by the other queries, and the non-generic SendAsync
            // is called because no response body is read.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("*")
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync(cancellationToken);
        }
    }
}
