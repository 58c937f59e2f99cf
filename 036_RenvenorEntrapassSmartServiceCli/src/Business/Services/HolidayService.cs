/*
 * Reads, adds, updates and deletes holidays through the inherited CommandHandler. Lists use the
 * generic list query for ComponentType.CrtHoliday and map into HolidayFieldModel rows. A single
 * holiday comes from its own query as a full HolidayModel, and writes map the model into a
 * HolidayDto first.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class HolidayService : ServiceBase, IHolidayService
    {
        public HolidayService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<HolidayFieldModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<HolidayFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.CrtHoliday)), cancellationToken).ConfigureAwait(false));

        public async Task<HolidayModel> GetAsync(int holidayId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<HolidayModel>(await CommandHandler.ExecuteGetAsync(new GetHolidayByIDCommandQuery(holidayId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The holiday is added to the given gateway connection (0 for all); its id is set on the
        /// model.
        /// </summary>
        public async Task<bool> AddAsync(HolidayModel holiday, int gatewayConnectionId = 0, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id returned by the add command overwrites the caller's holiday.Id, so the same
            // instance can go straight to UpdateAsync afterwards. True is returned once that
            // assignment is done.
            holiday.Id = await CommandHandler.ExecuteAddAsync(new AddHolidayCommandQuery(gatewayConnectionId.ToStringInvariant(), Map<HolidayDto>(holiday)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// The target is chosen by holiday.Id, so the model must carry an id, such as one set by
        /// AddAsync or read through GetAsync.
        /// </summary>
        public async Task<bool> UpdateAsync(HolidayModel holiday, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateHolidayCommandQuery(holiday.Id.ToStringInvariant(), Map<HolidayDto>(holiday)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Delete takes only the id and returns the handler's task without awaiting it.
        /// </summary>
        public Task<bool> DeleteAsync(int holidayId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteHolidayCommandQuery(holidayId), cancellationToken);
    }
}
