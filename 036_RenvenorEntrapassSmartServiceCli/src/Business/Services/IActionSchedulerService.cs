/*
 * Declares asynchronous action scheduler operations: listing schedulers, listing doors and relays
 * to act on, and getting, adding, updating and deleting a scheduler by model or id. Each call
 * returns a Task and accepts an optional CancellationToken whose default never cancels.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IActionSchedulerService
    {
        /// <summary>
        /// includeUndefined defaults to false and extraFieldType to Standard, so a bare call passes
        /// only the owner id.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetDoorListOwnerAsync(int ownerId, bool includeUndefined = false, DoorExtraFieldType extraFieldType = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<ActionSchedulerFieldModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ScheduleAction.None is the default for both the door and relay lists, along with
        /// Standard extra fields and null options.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetDoorListAsync(DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, DoorOptions doorOptions = null, ScheduleAction scheduleAction = ScheduleAction.None, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<RelayFieldModel>> GetRelayListAsync(RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, RelayOptions options = null, ScheduleAction scheduleAction = ScheduleAction.None, CancellationToken cancellationToken = default(CancellationToken));

        Task<ActionSchedulerModel> GetAsync(int actionSchedulerId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// AddAsync returns an ActionSchedulerModel, while UpdateAsync and DeleteAsync return only
        /// a bool.
        /// </summary>
        Task<ActionSchedulerModel> AddAsync(ActionSchedulerModel model, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> UpdateAsync(ActionSchedulerModel model, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> DeleteAsync(int actionSchedulerId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
