/*
 * Issues a DELETE against "AllEmailNotifications" carrying only the session key, so no id narrows
 * the request, and parses the reply as ServiceCommandResultDto.
 * GetListEmailNotificationsCommandQuery reads the same path with GET.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteAllEmailNotificationsCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        public DeleteAllEmailNotificationsCommandQuery()
        {
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("AllEmailNotifications")
                               .SessionKey(sessionKey)
                               .Delete()
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
