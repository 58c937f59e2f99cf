using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage schedule calls made to the SmartService.
    /// </summary>
    public interface IScheduleService
    {
        /// <summary>
        /// Retrieves a list of schedules for a given owner ID
        /// </summary>
        Task<IEnumerable<ScheduleFieldModel>> GetListByOwnerAsync(int parentId, ScheduleExtraFieldType extraFields = ScheduleExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a list of schedules for a given owner ID
        /// </summary>
        Task<IEnumerable<ScheduleFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, ScheduleExtraFieldType extraFields = ScheduleExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a collection of <see cref="ScheduleFieldModel"/>
        /// </summary>
        Task<IEnumerable<ScheduleFieldModel>> GetListAsync(ScheduleExtraFieldType extraFields = ScheduleExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a collection of schedules from the server
        /// </summary>
        Task<IEnumerable<ScheduleFieldModel>> GetSchedulesByOwnerAsync(int ownerId = 0, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets a list of schedules with no extended holidays from the server
        /// </summary>
        Task<IEnumerable<ScheduleFieldModel>> GetListNoExtendedByOwnerAsync(int ownerId = 0, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get an existing <see cref="ScheduleModel"/>
        /// </summary>
        Task<ScheduleModel> GetAsync(int scheduleId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds a new schedule
        /// </summary>
        Task<bool> AddAsync(ScheduleModel scheduleModel, int? parentId = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes a schedule
        /// </summary>
        Task<bool> DeleteAsync(int scheduleId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Update a schedule
        /// </summary>
        Task<bool> UpdateAsync(ScheduleModel scheduleModel, CancellationToken cancellationToken = default(CancellationToken));
    }
}
