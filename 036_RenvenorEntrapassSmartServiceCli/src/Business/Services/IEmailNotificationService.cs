/*
 * Async contract for email notification components: list them, add one by its integer component
 * id, or delete one; every call accepts an optional cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Emails;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IEmailNotificationService
    {
        Task<IEnumerable<EmailComponentModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task AddAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Unlike AddAsync, this reports its outcome as a bool.
        /// </summary>
        Task<bool> DeleteAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
