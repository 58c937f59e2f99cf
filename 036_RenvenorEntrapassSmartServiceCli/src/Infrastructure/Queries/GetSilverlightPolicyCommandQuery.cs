/*
 * Sends a GET carrying the session key and returns the response typed as a Stream.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSilverlightPolicyCommandQuery : ICommandQuery<System.IO.Stream>
    {
        public Task<System.IO.Stream> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // No Endpoint call appears in the chain, so no path segment is added to system.Uri
            // before the session key and GET.
            return QueryBuilder.Create(system.Uri)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<System.IO.Stream>(cancellationToken);
        }
    }
}
