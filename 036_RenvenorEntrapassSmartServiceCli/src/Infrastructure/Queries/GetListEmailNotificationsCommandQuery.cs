/*
 * Lists email notifications with a GET to "AllEmailNotifications" and the session key, parsing the
 * reply as EmailNotificationsDto, where each entry carries only a ComponentID.
 * DeleteAllEmailNotificationsCommandQuery issues a DELETE on the same path.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetListEmailNotificationsCommandQuery : ICommandQuery<EmailNotificationsDto>
    {
        public GetListEmailNotificationsCommandQuery()
        {
        }

        public Task<EmailNotificationsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("AllEmailNotifications")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<EmailNotificationsDto>(cancellationToken);
        }
    }
}
