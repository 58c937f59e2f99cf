/*
 * Updates a scheduled email notification with a PUT to "ScheduleEmailNotification" for the given
 * id. The EmailNotification string is sent both as a URL parameter of that name and as the body
 * handed to PutXml. The task carries no result value.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ModifyScheduleEmailNotificationCommandQuery : ICommandQuery
    {
        private readonly string id;
        /// <summary>
        /// The field name matches the URL parameter key, EmailNotification, that ExecuteAsync
        /// passes to UrlParameter.
        /// </summary>
        private readonly string EmailNotification;
        public ModifyScheduleEmailNotificationCommandQuery(string id, string EmailNotification)
        {
            this.id = id;
            this.EmailNotification = EmailNotification;
        }

        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("ScheduleEmailNotification")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .UrlParameter("EmailNotification", EmailNotification)
                               .PutXml(EmailNotification)
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }
    }
}
