/*
 * Lets the web screens work with doors through the client context given at construction, the only
 * state, which all calls share. Nearly every method forwards its arguments to context.Door, or
 * once to context.Generic, and hands back the client's result unchanged. Faults and cancellation
 * therefore come from the client. Commands for several doors go through ForEachDoorAsync, or the
 * loop in UnlockAsync, which send one request per door in the order given. GetProperties alone
 * computes its result locally, with no server call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.Business.Models;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access doors
    /// </summary>
    public class DoorService
    {
        /// <summary>
        /// The client context every server call goes through; it is set once by the constructor and
        /// never replaced.
        /// </summary>
        private readonly ISmartServiceContext context;

        public DoorService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns the full door model; the overload below takes extraFields and returns a
        /// DoorFieldModel shaped by them instead.
        /// </summary>
        public async Task<DoorModel> GetAsync(int doorId, CancellationToken cancellationToken)
        {
            return await context.Door.GetAsync(doorId, cancellationToken);
        }

        public async Task<DoorFieldModel> GetAsync(int doorId, DoorExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            return await context.Door.GetAsync(doorId, extraFields, cancellationToken);
        }

        /// <summary>
        /// includeUndefined and extraFields reach the client as given; this method adds no
        /// filtering or sorting of its own.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined, DoorExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            return await context.Door.GetListOwnerAsync(ownerId, includeUndefined, extraFields, cancellationToken);
        }

        /// <summary>
        /// Only the cancellation token is passed, by name, so any other optional parameters of the
        /// client call keep their defaults.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListBySiteAsync(int siteId, CancellationToken cancellationToken)
        {
            return await context.Door.GetListBySiteAsync(siteId, cancellationToken: cancellationToken);
        }

        public async Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(int doorId, DoorTypes doorAccessType, CancellationToken cancellationToken)
        {
            return await context.Door.GetLastAccessAsync(doorId, doorAccessType, cancellationToken);
        }

        /// <summary>
        /// The door and the schedules it may take.
        /// </summary>
        public async Task<(DoorModel door, IEnumerable<ScheduleFieldModel> schedules)> GetScheduleListAsync(DoorFieldModel door, CancellationToken cancellationToken)
        {
            // The two requests run one after the other, not together: the door is fetched first,
            // and if that call faults or is cancelled the schedule list is never requested. Only
            // door.Id is read from the argument, so the returned DoorModel comes from the server
            // rather than from the caller's copy.
            var doorModel = await context.Door.GetAsync(door.Id, cancellationToken);
            return (doorModel, await context.Door.GetScheduleListAsync(door.Id, cancellationToken: cancellationToken));
        }

        /// <summary>
        /// The door groups of an owner (gateway or site), listed as doors.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetDoorGroupListOwnerAsync(int ownerId, bool includeUndefined, DoorExtraFieldType doorGroupExtraFieldType, CancellationToken cancellationToken)
        {
            return await context.Door.GetDoorGroupListOwnerAsync(ownerId, includeUndefined, doorGroupExtraFieldType, cancellationToken);
        }

        public async Task<IEnumerable<DoorFieldModel>> GetDoorGroupListBySiteAsync(int siteId, CancellationToken cancellationToken)
        {
            return await context.Door.GetDoorGroupListBySiteAsync(siteId, cancellationToken);
        }

        /// <summary>
        /// The single doors of a connection (its owner list of single doors).
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListByConnectionAsync(int connectionId, CancellationToken cancellationToken)
        {
            // connectionId is passed as the owner id, so the result holds the single doors owned
            // by that connection.
            return await context.Door.GetSingleDoorsByOwnerAsync(connectionId, cancellationToken);
        }

        public async Task<bool> AddAsync(DoorGroupModel doorGroup, CancellationToken cancellationToken)
        {
            // The bool is the client's answer, returned as is.
            return await context.Door.AddDoorGroupAsync(doorGroup, cancellationToken);
        }

        /// <summary>
        /// The rows of a generic list (list filter, component id, extra fields, include-undefined
        /// flag, physical address type), each as its fields by name.
        /// </summary>
        public Task<IEnumerable<IDictionary<string, string>>> GetScheduleId(string listFilter, string componentId, string extraFields, string includeUndefined, string physicalAddress)
        {
            // componentId and physicalAddress must be decimal integers, or int.Parse throws before
            // any request is sent. For example, ("f", "3", "Name,State", "1", "0") becomes
            // ComponentType 3, the extra fields ["Name", "State"], IncludeUndefined true and
            // PhysicalAddressType 0. Only the exact string "1" gives true; "true" or "0" give
            // false. An empty extraFields string yields one empty field name. extraFields must not
            // be null. No cancellation token reaches this request.
            return context.Generic.GetListAsync(new SmartService.Client.Business.Options.Generic.ListOptions((ComponentType)int.Parse(componentId))
            {
                ListFilter = listFilter,
                ExtraFields = extraFields.Split(','),
                IncludeUndefined = includeUndefined == "1",
                PhysicalAddress = (SmartService.Client.Business.Options.Generic.PhysicalAddressType)int.Parse(physicalAddress)
            });
        }

        public async Task<DoorAccessLevelModel> GetAccessLevelDoorAsync(int doorId, CancellationToken cancellationToken)
        {
            return await context.Door.GetAccessLevelAsync(doorId, cancellationToken);
        }

        public async Task<DoorAccessLevelModel> SetAccessLevelDoorAsync(int doorId, DoorAccessLevelModel doorAccessLevel, CancellationToken cancellationToken)
        {
            // Returns the model the client sends back after the change, not the argument passed
            // in.
            return await context.Door.SetAccessLevelDoorAsync(doorId, doorAccessLevel, cancellationToken);
        }

        /// <summary>
        /// Which fields the door's screen shows, from its controller type and access.
        /// </summary>
        public DoorFieldVisibilityViewModel GetProperties(DoorModel door, CancellationToken cancellationToken)
        {
            // Built from the door alone, without a server call, so it returns at once and needs no
            // await.
            return new DoorFieldVisibilityViewModel(door);
        }

        public async Task<bool> UpdateAsync(DoorModel door, CancellationToken cancellationToken)
        {
            // Like DeleteAsync below, this passes the client's bool straight back.
            return await context.Door.UpdateAsync(door, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int doorId, CancellationToken cancellationToken)
        {
            return await context.Door.DeleteAsync(doorId, cancellationToken);
        }

        /// <summary>
        /// Unlocks each door in turn; a refused door stops the rest with its fault.
        /// </summary>
        public async Task UnlockAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
        {
            // Doors are unlocked in the enumeration's order, each awaited before the next, so N
            // doors cost N requests in a row. An empty list sends nothing.
            foreach (int doorId in doors)
            {
                await context.Door.UnlockAsync(doorId, cancellationToken);
            }
        }

        /// <summary>
        /// Sends one command to each door in turn, as UnlockAsync does; a refused door stops the rest
        /// with its fault.
        /// </summary>
        private static async Task ForEachDoorAsync(IEnumerable<int> doors, Func<int, Task<bool>> command)
        {
            foreach (int doorId in doors)
            {
                // The command's bool is awaited and then discarded: a false result moves on to the
                // next door. A thrown fault or cancellation leaves the loop and reaches the
                // caller, and the doors before it have already received the command.
                await command(doorId);
            }
        }

        /// <summary>
        /// Each lambda captures the same token, so one token is shared by the calls for every door
        /// in the batch.
        /// </summary>
        public Task LockAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.LockAsync(id, cancellationToken));

        public Task UnlockTemporaryAsync(IEnumerable<int> doors, TimeSpan duration, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.UnlockTemporaryAsync(id, duration, cancellationToken));

        public Task OneTimeAccessAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.OneTimeAccessAsync(id, cancellationToken));

        public Task BackToScheduleAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.DoorBackToScheduleAsync(id, cancellationToken));

        /// <summary>
        /// Takes the doors off their unlock schedule (schedule 0).
        /// </summary>
        public Task ClearUnlockScheduleAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.ModifyScheduleAsync(id, 0, cancellationToken));

        /// <summary>
        /// The second argument is null for every door, here and in DisarmAsync.
        /// </summary>
        public Task ArmAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.ArmAsync(id, null, cancellationToken));

        public Task DisarmAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.DisarmAsync(id, null, cancellationToken));

        /// <summary>
        /// false is passed as the second argument for every door, here and in DisableReaderAsync.
        /// </summary>
        public Task EnableReaderAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.EnableReaderAsync(id, false, cancellationToken));

        public Task DisableReaderAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.DisableReaderAsync(id, false, cancellationToken));

        public Task DoorContactDisableAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.DoorContactDisableAsync(id, cancellationToken));

        public Task DoorContactBackToScheduleAsync(IEnumerable<int> doors, CancellationToken cancellationToken)
            => ForEachDoorAsync(doors, id => context.Door.DoorContactBackToScheduleAsync(id, cancellationToken));

        /// <summary>
        /// From here to the end, each method passes option and data, or a configuration, straight
        /// to the matching context.Door call and returns the client's result; nothing is checked
        /// here.
        /// </summary>
        public async Task<SaltoAppModel> GetSaltoAppRunningStatusAsync(int option, int data, CancellationToken cancellationToken)
        {
            return await context.Door.GetSaltoAppRunningStatusAsync(option, data, cancellationToken);
        }

        public async Task<SaltoDBPPDDoorModel> GetSaltoDBPPDDoorListAsync(int option, int data, CancellationToken cancellationToken)
        {
            return await context.Door.GetSaltoDBPPDDoorListAsync(option, data, cancellationToken);
        }

        public async Task<SaltoAutomaticChangesListModel> GetSaltoAutomaticChangesListAsync(int option, int data, CancellationToken cancellationToken)
        {
            return await context.Door.GetSaltoAutomaticChangesListAsync(option, data, cancellationToken);
        }

        public async Task<SaltoDBTimezonesModel> GetSaltoTimeZoneListAsync(int option, int data, CancellationToken cancellationToken)
        {
            return await context.Door.GetSaltoTimeZoneListAsync(option, data, cancellationToken);
        }

        public async Task<SaltoDBCalendarsModel> GetSaltoCalendarListAsync(int option, int data, CancellationToken cancellationToken)
        {
            return await context.Door.GetSaltoCalendarListAsync(option, data, cancellationToken);
        }

        public async Task<bool> SetSaltoDBPPDDoorListAsync(int option, SaltoPPDConfigurationModel configuration, CancellationToken cancellationToken)
        {
            return await context.Door.SetSaltoDBPPDDoorListAsync(option, configuration, cancellationToken);
        }
    }
}
