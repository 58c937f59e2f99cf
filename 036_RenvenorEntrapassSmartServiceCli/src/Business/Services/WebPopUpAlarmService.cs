/*
 * Provides archival-message operations by building a command query object for each call. Each
 * query is passed, with the caller's cancellation token, to the base class's CommandHandler. Reads
 * go through ExecuteGetAsync and are mapped to ArchivalDataModel instances, while state changes
 * and comments go through ExecuteUpdateAsync. ConfigureAwait(false) keeps the continuations off
 * the caller's synchronization context.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class WebPopUpAlarmService : ServiceBase, IWebPopUpAlarmService
    {
        public WebPopUpAlarmService(ISmartService smartService)
            : base(smartService)
        {
        }

        public async Task<IEnumerable<ArchivalDataModel>> GetArchivalData(int archivalCount, string archivalIDs, CancellationToken cancellationToken = default)
        {
            var archivalDataItems = await this.CommandHandler.ExecuteGetAsync(
                new GetArchivalDataCommandQuery(archivalCount, archivalIDs),
                cancellationToken)
                .ConfigureAwait(false);
            // Map converts the raw handler result into the model sequence; no filtering or paging
            // happens here.
            return this.Map<IEnumerable<ArchivalDataModel>>(archivalDataItems);
        }

        public async Task<bool> ChangeArchivalStateAsync(string archivalId,
            MessageArchivalStateTypes action,
            string comment,
            CancellationToken cancellationToken = default)
        {
            // The action enum is sent as its integer value. The handler's result is unboxed to
            // bool, so a null or non-bool result throws instead of returning false.
            return (bool)await this.CommandHandler.ExecuteUpdateAsync(
                new ChangeArchivalStateCommandQuery(archivalId, (int)action, comment),
                cancellationToken)
                .ConfigureAwait(false);
        }

        public async Task<bool> AddArchivalCommentAsync(string archivalId,
            string comment,
            CancellationToken cancellationToken = default)
        {
            await this.CommandHandler.ExecuteUpdateAsync(
                new AddArchivalCommentCommandQuery(archivalId, comment),
                cancellationToken)
                .ConfigureAwait(false);
            // The handler's result is discarded, and true is returned whenever the update
            // completes; a failure surfaces only as an exception.
            return true;
        }
    }

}
