/*
 * Passes web pop-up alarm archival requests through to context.WebPopUpAlarmService, returning its
 * tasks unawaited and keeping no state besides the injected context.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm;

namespace Renvenor.Entrapass.Web.Business.Services
{
    public class WebPopUpAlarmService
    {
        private readonly ISmartServiceContext context;

        public WebPopUpAlarmService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// archivalId, the MessageArchivalStateTypes action and comment are forwarded as given, and
        /// the bool result comes from the context.
        /// </summary>
        public Task<bool> ChangeArchivalStateAsync(string archivalId, MessageArchivalStateTypes action, string comment, CancellationToken cancellationToken = default)
        {
            return context.WebPopUpAlarmService.ChangeArchivalStateAsync(archivalId, action, comment, cancellationToken);
        }

        /// <summary>
        /// archivalIDs is a single string rather than a collection, passed along with archivalCount
        /// without parsing here.
        /// </summary>
        public Task<IEnumerable<ArchivalDataModel>> GetArchivalData(int archivalCount, string archivalIDs, CancellationToken cancellationToken = default)
        {
            return context.WebPopUpAlarmService.GetArchivalData(archivalCount, archivalIDs, cancellationToken);
        }
    }
}
