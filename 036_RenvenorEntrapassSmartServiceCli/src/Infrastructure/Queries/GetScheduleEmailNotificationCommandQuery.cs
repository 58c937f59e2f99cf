/*
 * Reads the scheduled email notification with a GET to "ScheduleEmailNotification" and the session
 * key, parsing the reply as ScheduleEmailNotificationDto. No id is sent, unlike
 * ModifyScheduleEmailNotificationCommandQuery, which adds one for its PUT on the same endpoint.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetScheduleEmailNotificationCommandQuery : ICommandQuery<ScheduleEmailNotificationDto>
    {
        public GetScheduleEmailNotificationCommandQuery()
        {
        }

        public Task<ScheduleEmailNotificationDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("ScheduleEmailNotification")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ScheduleEmailNotificationDto>(cancellationToken);
        }
    }
}
