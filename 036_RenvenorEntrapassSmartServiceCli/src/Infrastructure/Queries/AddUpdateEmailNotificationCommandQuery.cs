/*
 * Sends a POST with no body to the "EmailNotification" endpoint for one notification id, with the
 * caller's session key. The task yields no value, so success shows only as the task completing.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddUpdateEmailNotificationCommandQuery : ICommandQuery
    {
        private readonly string id;
        public AddUpdateEmailNotificationCommandQuery(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// The id is kept as a string and passed to Id as given, so a null or empty value reaches
        /// the builder unchanged.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("EmailNotification")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .Post()
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }
    }
}
