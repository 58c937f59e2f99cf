using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access data from SmartService
    /// </summary>
    public class EventService
    {
        private readonly ISmartServiceContext context;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Smart Service context</param>
        public EventService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Request event list
        /// </summary>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Event list</returns>
        public Task<IEnumerable<EventInfoModel>> GetListAsync(CancellationToken cancellationToken)
        {
            return context.Event.GetListAsync(cancellationToken);
        }

        /// <summary>
        /// Returns the raw event rows as string key/value dictionaries, with no typed model. The
        /// default token means it cannot be cancelled unless one is given.
        /// </summary>
        public async Task<IEnumerable<IDictionary<string, string>>> GetListAsyncToDelete(CancellationToken cancellationToken = default)
        {
            return await context.Event.GetListAsync_ToDelete(cancellationToken);
        }
    }
}
