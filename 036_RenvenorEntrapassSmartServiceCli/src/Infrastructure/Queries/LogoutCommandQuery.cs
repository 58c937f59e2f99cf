/*
 * Ends a session by sending a GET to the Logout endpoint with the given session key and reading
 * the reply as a ServiceCommandResultDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class LogoutCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        public LogoutCommandQuery()
        {
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The query holds no state, so one instance can be reused for any system and session.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Logout")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
