using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Emails;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Services to access emails
    /// </summary>
    public class EmailNotificationService
    {
        private readonly ISmartServiceContext context;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Smart Service context</param>
        public EmailNotificationService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Request all emails in system
        /// </summary>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>List of emails</returns>
        public async Task<IEnumerable<EmailComponentModel>> GetListAsync(CancellationToken cancellationToken)
        {
            // Awaited, so the returned task completes only after the backend list call completes.
            return await context.EmailNotification.GetListAsync(cancellationToken);
        }

        /// <summary>
        /// Add email address to alarm event
        /// </summary>
        /// <param name="deviceId">deviceId of the selected email</param>        
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>The task object representing the asynchronous operation</returns>
        public async Task AddAsync(int deviceId, CancellationToken cancellationToken)
        {
            // Returns no success flag. A failure can only surface as an exception from the context
            // call.
            await context.EmailNotification.AddAsync(deviceId, cancellationToken);
        }

        /// <summary>
        /// Remove email address from alarm event
        /// </summary>
        /// <param name="deviceId">deviceId of the selected email</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>The task object representing the asynchronous operation</returns>
        public async Task DeleteAsync(int deviceId, CancellationToken cancellationToken)
        {
            // Returns no success flag. A failure can only surface as an exception from the context
            // call.
            await context.EmailNotification.DeleteAsync(deviceId, cancellationToken);
        }
    }
}
