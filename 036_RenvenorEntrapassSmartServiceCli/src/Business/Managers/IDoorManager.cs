/*
 * Declares the asynchronous contract for doors: lists by ids, by controller, assigned or
 * unassigned; single reads; add, update and delete; lock and unlock commands; outputs, last-access
 * records, hierarchy links and schedules. Every member returns a Task and takes a
 * CancellationToken last. Many queries come in overload sets that add a controllerId or an
 * includeExitDoors flag to the same call, and extraFields picks which optional fields each
 * DoorFieldModel carries.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
    using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors;

    public interface IDoorManager
    {
        Task<IEnumerable<DoorFieldModel>> GetListAsync(DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Takes an array of door ids, so one call can fetch several doors.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetListAsync(int[] ids, DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<DoorFieldModel>> GetListAsync(int controllerId, DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(int controllerId, DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Overload of the assigned query with an includeExitDoors flag; the shorter overload above
        /// has no such argument.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(
            int controllerId,
            DoorExtraFieldType extraFields,
            bool includeExitDoors,
            CancellationToken cancellationToken);

        /// <summary>
        /// Four unassigned overloads cover every pairing of an optional controllerId with an
        /// optional includeExitDoors flag.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(int controllerId, DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(DoorExtraFieldType extraFields, bool includeExitDoors, CancellationToken cancellationToken);

        Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(int controllerId, DoorExtraFieldType extraFields, bool includeExitDoors, CancellationToken cancellationToken);

        /// <summary>
        /// Returns DoorHierarchyTreeModel objects instead of a flat list; the obsolete
        /// GetAvailableDoorsAsync below names this as its replacement.
        /// </summary>
        Task<IEnumerable<DoorHierarchyTreeModel>> GetUnassignedHierarchyTreeAsync(DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<DoorModel> GetAsync(int doorId, CancellationToken cancellationToken);

        /// <summary>
        /// With extraFields the single read returns a DoorFieldModel; without them it returns the
        /// full DoorModel.
        /// </summary>
        Task<DoorFieldModel> GetAsync(int doorId, DoorExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Returns a sequence of DoorModel rather than a bool, so one add call can yield several
        /// doors built from the AddDoorModel for the given controller.
        /// </summary>
        Task<IEnumerable<DoorModel>> AddAsync(int controllerId, AddDoorModel addDoorModel, CancellationToken cancellationToken);

        Task<bool> UpdateAsync(DoorModel door, CancellationToken cancellationToken);

        Task<bool> DeleteAsync(int doorId, CancellationToken cancellationToken);

        Task<bool> UnlockAsync(int doorId, CancellationToken cancellationToken);

        /// <summary>
        /// Temporary unlock takes a TimeSpan duration; the plain unlock and lock commands take only
        /// the door id.
        /// </summary>
        Task<bool> UnlockTemporaryAsync(int doorId, TimeSpan duration, CancellationToken cancellationToken);

        Task<bool> LockAsync(int doorId, CancellationToken cancellationToken);

        Task<IEnumerable<DoorOutputModel>> GetOutputListAsync(int doorId, CancellationToken cancellationToken);

        /// <summary>
        /// Returns a sequence of last-access records for the given DoorAccessType, while
        /// GetLastestAccessAsync below returns a single record for the same arguments.
        /// </summary>
        Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(int doorId, DoorAccessType doorAccessType, CancellationToken cancellationToken);

        Task<DoorLastAccessModel> GetLastestAccessAsync(int doorId, DoorAccessType doorAccessType, CancellationToken cancellationToken);

        /// <summary>
        /// Output commands take an output id, not a door id; GetOutputListAsync above lists the
        /// outputs of a door.
        /// </summary>
        Task<bool> ActiveOutputAsync(int outputId, CancellationToken cancellationToken);

        Task<bool> DeactiveOutputAsync(int outputId, CancellationToken cancellationToken);

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int doorId, CancellationToken cancellationToken);

        /// <summary>
        /// Marked Obsolete, so any caller gets a compiler warning pointing to
        /// GetUnassignedHierarchyTreeAsync.
        /// </summary>
        [Obsolete("Use GetUnassignedHierarchyTreeAsync instead.")]
        Task<IEnumerable<AvailableDoorSite>> GetAvailableDoorsAsync(CancellationToken cancellationToken);

        Task<IEnumerable<ScheduleModel>> GetScheduleAsync(int doorId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes a controllerId and returns DoorLightComponentModel objects, a different model from
        /// the other door lists.
        /// </summary>
        Task<IEnumerable<DoorLightComponentModel>> GetSingleListAsync(int controllerId, CancellationToken cancellationToken);
    }
}
