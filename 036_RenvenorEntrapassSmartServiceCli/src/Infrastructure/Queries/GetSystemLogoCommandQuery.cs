/*
 * Fetches the system logo with no arguments. It sends a GET on SystemLogo with the session key,
 * and the result is typed as CommandResultDto rather than a Stream.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSystemLogoCommandQuery : ICommandQuery<CommandResultDto>
    {
        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Since the class holds no state, the same instance can be reused across sessions by
            // passing a different key.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SystemLogo")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<CommandResultDto>(cancellationToken);
        }
    }
}
