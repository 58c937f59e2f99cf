/*
 * Three commands that send a request to the "*" endpoint with only the session key, one each for
 * GET, POST and PUT. They implement the untyped ICommandQuery and call the non-generic SendAsync,
 * so the caller gets no typed result, only the outcome of the returned task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class HandleGenericErrorCommandQuery : ICommandQuery
    {
        public HandleGenericErrorCommandQuery()
        {
        }

        /// <summary>
        /// Returns the task from SendAsync directly rather than awaiting it, so any failure inside
        /// that task surfaces when the caller awaits it.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("*")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }
    }

    public class HandleGenericPostErrorCommandQuery : ICommandQuery
    {
        public HandleGenericPostErrorCommandQuery()
        {
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Same chain as the GET version, with Post in place of Get and no body supplied.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("*")
                               .SessionKey(sessionKey)
                               .Post()
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }
    }

    public class HandleGenericPutErrorCommandQuery : ICommandQuery
    {
        public HandleGenericPutErrorCommandQuery()
        {
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // A Put with no payload, unlike the PutXml call in the invite query.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("*")
                               .SessionKey(sessionKey)
                               .Put()
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }
    }
}
