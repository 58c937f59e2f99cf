/*
 * Lists, adds and deletes e-mail notification components by sending command queries through the
 * CommandHandler inherited from ServiceBase. List results pass through Map to become
 * EmailComponentModel items, while add and delete hand back the handler's tasks as they are.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Emails;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class EmailNotificationService : ServiceBase, IEmailNotificationService
    {
        public EmailNotificationService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<EmailComponentModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<EmailComponentModel>>(await CommandHandler.ExecuteGetAsync(new GetListEmailNotificationsCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Adding goes through the update path with the AddUpdate query, with the component id
        /// passed as text via ToStringInvariant. The returned task carries no value and completes
        /// when that update does.
        /// </summary>
        public Task AddAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteUpdateAsync(new AddUpdateEmailNotificationCommandQuery(componentId.ToStringInvariant()), cancellationToken);

        public Task<bool> DeleteAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteEmailNotificationCommandQuery(componentId), cancellationToken);
    }
}
