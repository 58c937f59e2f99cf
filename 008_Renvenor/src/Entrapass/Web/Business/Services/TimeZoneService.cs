/*
 * Returns the time zones defined on the connected system by forwarding the request to the
 * SmartService context's system client, which does all the work.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;

namespace Renvenor.Entrapass.Web.Business.Services
{
    public class TimeZoneService
    {
        private readonly ISmartServiceContext context;

        public TimeZoneService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// The client's task is returned without awaiting it, so its faults and cancellation reach
        /// the caller unchanged.
        /// </summary>
        public Task<IEnumerable<TimeZoneModel>> GetListAsync(CancellationToken cancellationToken)
            => this.context.System.GetTimeZonesAsync(cancellationToken);
    }
}
