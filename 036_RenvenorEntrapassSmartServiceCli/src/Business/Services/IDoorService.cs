/*
 * Declares door operations: door lists filtered by controller, owner, site or assignment, and
 * reading a door with its hierarchy, features, last accesses, outputs, schedules and access level.
 * It also covers updating and deleting a door, sending commands to the door, its readers and
 * outputs, reading and setting Salto data, and listing door groups. Most list methods take a
 * DoorExtraFieldType that defaults to Standard.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Doors: lists, the door record, its outputs, schedules and access levels, and the door
    /// commands (unlock, lock, arm, readers, outputs, schedules).
    /// </summary>
    public interface IDoorService
    {
        /// <summary>
        /// There are three GetListAsync overloads: all doors, doors filtered by DoorOptions, and
        /// the doors of one controller. A leading int argument binds to the controller overload.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetListAsync(DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorFieldModel>> GetListAsync(DoorOptions options, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorFieldModel>> GetListAsync(int controllerId, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// A call with an int owner id binds to this overload. A call with no arguments, or only an
        /// extra-field value, binds to the next overload, which takes DoorOptions instead of an
        /// owner id.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorFieldModel>> GetListOwnerAsync(DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, DoorOptions doorOptions = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorFieldModel>> GetListBySiteAsync(int siteId, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Assigned doors need a controller id, while for unassigned doors it is optional.
        /// includeExitDoors is nullable, so null is a third choice distinct from true and false.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(int controllerId, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, bool? includeExitDoors = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(int? controllerId = null, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, bool? includeExitDoors = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// GetAsync(doorId) returns the full DoorModel, which is the type UpdateAsync takes. The
        /// overload further down with a required extra-field argument returns a DoorFieldModel row
        /// instead.
        /// </summary>
        Task<DoorModel> GetAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<DoorFeaturesModel> GetFeaturesAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// GetLastAccessAsync returns a list for the given access type, while GetLastestAccessAsync
        /// returns a single entry for it.
        /// </summary>
        Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(int doorId, DoorTypes doorAccessType, CancellationToken cancellationToken = default(CancellationToken));

        Task<DoorLastAccessModel> GetLastestAccessAsync(int doorId, DoorTypes doorAccessType, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorOutputModel>> GetOutputListAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// allowExtended and includeUndefined both default to false. ModifyScheduleAsync takes a
        /// door id together with a schedule id.
        /// </summary>
        Task<IEnumerable<ScheduleFieldModel>> GetScheduleListAsync(int doorId, bool allowExtended = false, bool includeUndefined = false, CancellationToken cancellationToken = default(CancellationToken));

        Task<DoorAccessLevelModel> GetAccessLevelAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Setting the access level returns a DoorAccessLevelModel rather than a boolean.
        /// </summary>
        Task<DoorAccessLevelModel> SetAccessLevelDoorAsync(int doorId, DoorAccessLevelModel doorAccessLevel, CancellationToken cancellationToken = default(CancellationToken));

        Task<DoorFieldModel> GetAsync(int doorId, DoorExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(DoorModel door, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UnlockAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The duration is a TimeSpan, so a caller passes for example TimeSpan.FromSeconds(30)
        /// rather than a bare count of units.
        /// </summary>
        Task<bool> UnlockTemporaryAsync(int doorId, TimeSpan duration, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> LockAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// forceSend is nullable with no default, so callers of arm and disarm must pass a value or
        /// null explicitly.
        /// </summary>
        Task<bool> ArmAsync(int doorId, bool? forceSend, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DisarmAsync(int doorId, bool? forceSend, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The two output commands take an output id, not a door id.
        /// </summary>
        Task<bool> ActiveOutputAsync(int outputId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeactiveOutputAsync(int outputId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The reader commands take a force flag that defaults to false.
        /// </summary>
        Task<bool> EnableReaderAsync(int doorId, bool force = false, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DisableReaderAsync(int doorId, bool force = false, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> OneTimeAccessAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DoorBackToScheduleAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DoorContactBackToScheduleAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DoorContactDisableAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> ModifyScheduleAsync(int doorId, int scheduleId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The Salto data of the given option (5: whether the Salto application runs).
        /// </summary>
        Task<SaltoAppModel> GetSaltoAppRunningStatusAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The Salto data of the given option (4: the PPD encoders and their doors).
        /// </summary>
        Task<SaltoDBPPDDoorModel> GetSaltoDBPPDDoorListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Setting takes an option and a SaltoPPDConfigurationModel but no data argument, unlike
        /// the Salto reads.
        /// </summary>
        Task<bool> SetSaltoDBPPDDoorListAsync(int option, SaltoPPDConfigurationModel configuration, CancellationToken cancellationToken = default(CancellationToken));
    
        /// <summary>
        /// The door group and single door lists all return DoorFieldModel rows. Only this owner
        /// list accepts includeUndefined and extra fields.
        /// </summary>
        Task<IEnumerable<DoorFieldModel>> GetDoorGroupListOwnerAsync(int ownerId, bool includeUndefined = false, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorFieldModel>> GetDoorGroupListBySiteAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorFieldModel>> GetSingleDoorsByOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// A door group is added from a DoorGroupModel, and the result is a boolean.
        /// </summary>
        Task<bool> AddDoorGroupAsync(DoorGroupModel doorGroup, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The Salto data of the given option (3: the automatic changes tables).
        /// </summary>
        Task<SaltoAutomaticChangesListModel> GetSaltoAutomaticChangesListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The Salto data of the given option (6: the time zones).
        /// </summary>
        Task<SaltoDBTimezonesModel> GetSaltoTimeZoneListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The Salto data of the given option (9: the calendars).
        /// </summary>
        Task<SaltoDBCalendarsModel> GetSaltoCalendarListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken));
    }
}
