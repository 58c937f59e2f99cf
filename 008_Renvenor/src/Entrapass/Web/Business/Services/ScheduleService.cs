/*
 * Forwards schedule requests from the web layer to the Schedule member of the service context:
 * list queries, a single read, and add, update and delete. Each returns the client's result
 * unchanged. Some list methods default the token, so callers may leave it out.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access schedules
    /// </summary>
    public class ScheduleService
    {
        /// <summary>
        /// Shared client context; every call goes through its Schedule member.
        /// </summary>
        private readonly ISmartServiceContext context;

        public ScheduleService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// With the token left out it is CancellationToken.None, so the call cannot be cancelled.
        /// </summary>
        public async Task<IEnumerable<ScheduleFieldModel>> GetListAsync(ScheduleExtraFieldType extraFields, CancellationToken cancellationToken = default)
        {
            return await context.Schedule.GetListAsync(extraFields, cancellationToken);
        }

        /// <summary>
        /// groupOnly goes to the server as the owner list's include-undefined flag.
        /// </summary>
        public async Task<IEnumerable<ScheduleFieldModel>> GetListOwnerAsync(int ownerId, bool groupOnly, ScheduleExtraFieldType types = ScheduleExtraFieldType.Standard, CancellationToken cancellationToken = default)
        {
            // types falls back to Standard when the caller gives none.
            return await context.Schedule.GetListOwnerAsync(ownerId, groupOnly, types, cancellationToken);
        }

        public async Task<IEnumerable<ScheduleFieldModel>> GetListNoExtendedByOwnerAsync(int ownerId, CancellationToken cancellationToken)
        {
            // Takes no extra-field choice, unlike GetListOwnerAsync.
            return await context.Schedule.GetListNoExtendedByOwnerAsync(ownerId, cancellationToken);
        }

        public async Task<ScheduleModel> GetAsync(int scheduleId, CancellationToken cancellationToken)
        {
            return await context.Schedule.GetAsync(scheduleId, cancellationToken);
        }

        /// <summary>
        /// Only adding takes a parent id; it is sent with the new schedule, while UpdateAsync sends
        /// the schedule alone.
        /// </summary>
        public async Task<bool> AddAsync(ScheduleModel schedule, int parentId, CancellationToken cancellationToken)
        {
            return await context.Schedule.AddAsync(schedule, parentId, cancellationToken);
        }

        public async Task<bool> UpdateAsync(ScheduleModel schedule, CancellationToken cancellationToken)
        {
            return await context.Schedule.UpdateAsync(schedule, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int scheduleId, CancellationToken cancellationToken)
        {
            return await context.Schedule.DeleteAsync(scheduleId, cancellationToken);
        }
    }
}
