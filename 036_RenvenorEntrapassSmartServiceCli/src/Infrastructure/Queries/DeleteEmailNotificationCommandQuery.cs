/*
 * Deletes one email notification by integer id. The request is built from the system URI, the
 * "EmailNotification" endpoint, the id and the session key, sent as DELETE, and its reply is
 * parsed as ServiceCommandResultDto. AddUpdateEmailNotificationCommandQuery shares the endpoint
 * but passes a string id and uses POST.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteEmailNotificationCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;
        public DeleteEmailNotificationCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("EmailNotification")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .Delete()
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
