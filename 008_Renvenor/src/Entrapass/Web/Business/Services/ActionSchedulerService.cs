/*
 * Each method awaits one call on the context's ActionScheduler section with the caller's token and
 * returns its result unchanged. No state is kept beyond the context.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access the action scheduler and the doors and relays its actions can target
    /// </summary>
    public class ActionSchedulerService
    {
        /// <summary>
        /// The shared client context; every scheduler, door and relay call goes through its
        /// ActionScheduler section.
        /// </summary>
        private readonly ISmartServiceContext context;

        public ActionSchedulerService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns field models for the whole list, whereas GetAsync returns the full model of a
        /// single entry.
        /// </summary>
        public async Task<IEnumerable<ActionSchedulerFieldModel>> GetListAsync(CancellationToken cancellationToken)
        {
            return await context.ActionScheduler.GetListAsync(cancellationToken);
        }

        public async Task<ActionSchedulerModel> GetAsync(int actionSchedulerId, CancellationToken cancellationToken)
        {
            return await context.ActionScheduler.GetAsync(actionSchedulerId, cancellationToken);
        }

        /// <summary>
        /// Unlike update and delete, adding returns the model that the client gives back instead of
        /// a bool.
        /// </summary>
        public async Task<ActionSchedulerModel> AddAsync(ActionSchedulerModel model, CancellationToken cancellationToken)
        {
            return await context.ActionScheduler.AddAsync(model, cancellationToken);
        }

        public async Task<bool> UpdateAsync(ActionSchedulerModel model, CancellationToken cancellationToken)
        {
            return await context.ActionScheduler.UpdateAsync(model, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int actionSchedulerId, CancellationToken cancellationToken)
        {
            return await context.ActionScheduler.DeleteAsync(actionSchedulerId, cancellationToken);
        }

        /// <summary>
        /// The schedule action narrows the list to the doors that accept it.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetDoorListAsync(DoorExtraFieldType extraFields, DoorOptions doorOptions, ScheduleAction scheduleAction, CancellationToken cancellationToken)
        {
            // All three filters go to the client as given; this method does no filtering of its
            // own.
            return await context.ActionScheduler.GetDoorListAsync(extraFields, doorOptions, scheduleAction, cancellationToken);
        }

        public async Task<IEnumerable<RelayFieldModel>> GetRelayListAsync(RelayExtraFieldType extraFields, RelayOptions relayOptions, CancellationToken cancellationToken)
        {
            // The token is passed by name, so any optional client parameters after relayOptions
            // keep their defaults; unlike the door list, no schedule action narrows this list.
            return await context.ActionScheduler.GetRelayListAsync(extraFields, relayOptions, cancellationToken: cancellationToken);
        }
    }
}
