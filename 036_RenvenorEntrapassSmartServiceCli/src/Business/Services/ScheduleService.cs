/*
 * Schedule operations, each built as one command query that runs through CommandHandler, with the
 * resulting DTOs mapped into schedule models. The list forms differ in the query they send:
 * owner-by with extra fields, owner with the undefined flag, the whole list, and two owner lookups
 * whose owner defaults to 0. Writes map the model into ScheduleDto and send the id as text.
 * AddAsync writes the new id back into the caller's model.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class ScheduleService : ServiceBase, IScheduleService
    {
        public ScheduleService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Sends an owner-by query; unlike GetListOwnerAsync, it has no IncludeUndefined switch.
        /// </summary>
        public async Task<IEnumerable<ScheduleFieldModel>> GetListByOwnerAsync(int parentId, ScheduleExtraFieldType extraFields = ScheduleExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ScheduleFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerByCommandQuery(new ListOwnerOptions(ComponentType.Schedule, parentId) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The includeUndefined flag is copied into ListOwnerOptions and is false unless the caller
        /// sets it.
        /// </summary>
        public async Task<IEnumerable<ScheduleFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, ScheduleExtraFieldType extraFields = ScheduleExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ScheduleFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Schedule, ownerId) { IncludeUndefined = includeUndefined, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ScheduleFieldModel>> GetListAsync(ScheduleExtraFieldType extraFields = ScheduleExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ScheduleFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Schedule) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Sends an owner of 0 when none is given; this method and the next take no extra field
        /// flags.
        /// </summary>
        public async Task<IEnumerable<ScheduleFieldModel>> GetSchedulesByOwnerAsync(int ownerId = 0, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ScheduleFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetSchedulesByOwnerCommandQuery(ownerId), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ScheduleFieldModel>> GetListNoExtendedByOwnerAsync(int ownerId = 0, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ScheduleFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetSchedulesNoExtendedByOwnerCommandQuery(ownerId), cancellationToken).ConfigureAwait(false));

        public async Task<ScheduleModel> GetAsync(int scheduleId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<ScheduleModel>(await CommandHandler.ExecuteGetAsync(new GetScheduleByIdCommandQuery(scheduleId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The schedule goes under the given parent (0 when none); its id is set on the model.
        /// </summary>
        public async Task<bool> AddAsync(ScheduleModel scheduleModel, int? parentId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Changes the model in place: its Id becomes the value returned by the add, and a
            // missing parent is sent as "0".
            scheduleModel.Id = await CommandHandler.ExecuteAddAsync(new AddScheduleCommandQuery((parentId ?? 0).ToStringInvariant(), Map<ScheduleDto>(scheduleModel)), cancellationToken).ConfigureAwait(false);
            // Returns true whenever the add completes without throwing, never false.
            return true;
        }

        public Task<bool> DeleteAsync(int scheduleId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteScheduleCommandQuery(scheduleId), cancellationToken);

        /// <summary>
        /// The model's Id must already be set, for example by AddAsync or GetAsync; it is sent as
        /// text next to the mapped DTO.
        /// </summary>
        public async Task<bool> UpdateAsync(ScheduleModel scheduleModel, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateScheduleCommandQuery(scheduleModel.Id.ToStringInvariant(), Map<ScheduleDto>(scheduleModel)), cancellationToken).ConfigureAwait(false);
    }
}
