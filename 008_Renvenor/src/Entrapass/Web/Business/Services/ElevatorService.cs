using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access elevators
    /// </summary>
    public class ElevatorService
    {
        private readonly ISmartServiceContext context;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Smart Service context</param>
        public ElevatorService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Request all elevators in system
        /// </summary>
        /// <param name="siteId">Site id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>List of elevators</returns>
        public Task<IEnumerable<ElevatorFieldModel>> GetListAsync(int siteId, CancellationToken cancellationToken)
        {
            // The site id is passed as the owner filter, and All asks for every extra field on
            // each elevator.
            return context.Elevator.GetListAsync(ElevatorExtraFieldType.All, new ElevatorOptions() { Ownerid = siteId }, cancellationToken);
        }

        /// <summary>
        /// Disable access on some elevator floor and back to the schedule
        /// </summary>
        /// <param name="doorId">Door id (unit number)</param>
        /// <param name="floorGroupId">Floor group id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> DisableElevatorFloorAsync(int doorId, int floorGroupId, CancellationToken cancellationToken)
        {
            return context.Elevator.DisableElevatorFloorAsync(doorId, floorGroupId, cancellationToken);
        }

        /// <summary>
        /// Disable access on some elevator floor and back to the schedule
        /// </summary>
        /// <param name="doorId">Door id (unit number)</param>
        /// <param name="floorListId">Floor list id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> DisableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return context.Elevator.DisableElevatorFloorAsync(doorId, floorListId, cancellationToken);
        }

        /// <summary>
        /// Enable elevator floor and back to the schedule
        /// </summary>
        /// <param name="doorId">Door id (unit number)</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> EnableElevatorFloorAsync(int doorId, CancellationToken cancellationToken)
        {
            return context.Elevator.EnableElevatorFloorAsync(doorId, cancellationToken);
        }

        /// <summary>
        /// Enable elevator floor and back to the schedule
        /// </summary>
        /// <param name="doorId">Door id (unit number)</param>
        /// <param name="floorListId">Floor list id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> EnableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return context.Elevator.EnableElevatorFloorAsync(doorId, floorListId, cancellationToken);
        }

        /// <summary>
        /// Give a one time access on some elevator floor and back to the schedule
        /// </summary>
        /// <param name="doorId">Door id (unit number)</param>
        /// <param name="floorGroupId">Floor group id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> OneTimeAccessAsync(int doorId, int floorGroupId, CancellationToken cancellationToken)
        {
            return context.Elevator.OneTimeAccessAsync(doorId, floorGroupId, cancellationToken);
        }

        /// <summary>
        /// Give a one time access on some elevator floor and back to the schedule
        /// </summary>
        /// <param name="doorId">Door id (unit number)</param>
        /// <param name="floorListId">Floor id list</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> OneTimeAccessAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return context.Elevator.OneTimeAccessAsync(doorId, floorListId, cancellationToken);
        }


        /// <summary>
        /// Unlock a given door for a given floorgroup
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="floorGroupId">Floor group id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> UnlockAsync(int doorId, int floorGroupId, CancellationToken cancellationToken)
        {
            return context.Elevator.UnlockAsync(doorId, floorGroupId, cancellationToken);
        }

        /// <summary>
        /// Unlock a given door for a given floorgroup
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="floorListId">Floor id list</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> UnlockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return context.Elevator.UnlockAsync(doorId, floorListId, cancellationToken);
        }

        /// <summary>
        /// Unlock temporary for a given door and floorgroup
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="duration">Duration of one time access</param>
        /// <param name="floorGroupId">Floor group id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> UnlockTemporaryAsync(int doorId, TimeSpan duration, int floorGroupId, CancellationToken cancellationToken)
        {
            return context.Elevator.UnlockTemporaryAsync(doorId, duration, floorGroupId, cancellationToken);
        }

        /// <summary>
        /// Unlock temporary for a given elevatorFloorGroup
        /// </summary>
        /// <param name="floorGroupId">Floor group id</param>
        /// <param name="doorId">Door id</param>
        /// <param name="duration">Duration of one time access</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> UnlockFloorGroupTemporaryAsync(int doorId, TimeSpan duration, int floorGroupId, CancellationToken cancellationToken)
        {
            return context.Elevator.UnlockFloorGroupTemporaryAsync(doorId, duration, floorGroupId, cancellationToken);
        }

        /// <summary>
        /// Unlock temporary for a given elevatorFloorGroup
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="duration">Duration of one time access</param>
        /// <param name="floorListId">Floor id list</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> UnlockElevatorFloorsTemporaryAsync(int doorId, TimeSpan duration, List<int> floorListId, CancellationToken cancellationToken)
        {
            return context.Elevator.UnlockElevatorFloorsTemporaryAsync(doorId, duration, floorListId, cancellationToken);
        }

        /// <summary>
        /// Lock a given door
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> LockAsync(int doorId, CancellationToken cancellationToken)
        {
            return context.Elevator.LockAsync(doorId, cancellationToken);
        }

        /// <summary>
        /// Lock a given door list
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="floorListId">Floor list id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> LockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return context.Elevator.LockAsync(doorId, floorListId, cancellationToken);
        }

        /// <summary>
        /// Disable Reader a given door
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> DisableReaderAsync(int doorId, CancellationToken cancellationToken)
        {
            return context.Elevator.DisableReaderAsync(doorId, cancellationToken);
        }

        /// <summary>
        /// Enable Reader a given door
        /// </summary>
        /// <param name="doorId">Door id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> EnableReaderAsync(int doorId, CancellationToken cancellationToken)
        {
            return context.Elevator.EnableReaderAsync(doorId, cancellationToken);
        }

        /// <summary>
        /// Gets elevator floors of selected site
        /// </summary>
        /// <param name="ownerId">Owner(Site) in which search</param>
        /// <param name="includeUndefined">If true, includes undefined</param>
        /// <param name="extraFieldType">Includes selected properties from ElevatorFloorExtraFieldType if not Undefined</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns list of the elevator floors</returns>
        public Task<IEnumerable<ElevatorFloorFieldModel>> GetFloorListOwnerAsync(int ownerId, bool includeUndefined = false, ElevatorFloorExtraFieldType extraFieldType = ElevatorFloorExtraFieldType.Undefined, CancellationToken cancellationToken = default)
        {
            // With the defaults, undefined floors are excluded and no extra fields are loaded.
            return context.Elevator.GetElevatorFloorListOwnerAsync(ownerId, includeUndefined, extraFieldType, cancellationToken);
        }

        /// <summary>
        /// Gets elevator floors of selected site
        /// </summary>
        /// <param name="ownerId">Owner(Site) in which search</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns list of the elevator floors</returns>
        public Task<IEnumerable<ElevatorFloorFieldModel>> GetFloorOwnerAsync(int ownerId, CancellationToken cancellationToken = default)
        {
            return context.Elevator.GetElevatorFloorOwnerAsync(ownerId, cancellationToken);
        }

        /// <summary>
        /// Sends a lock request for every door at once and reports true only if each one succeeded.
        /// A null door collection returns false without calling the backend. An empty collection
        /// returns true, because All over no results is true.
        /// </summary>
        public async Task<bool> LockAsync(IEnumerable<SmartService.Client.Business.Models.Doors.DoorFieldModel> doors, CancellationToken cancellationToken)
        {
            // The door ids are projected lazily. Task.WhenAll enumerates them once, and that is
            // when every request is started.
            IEnumerable<int> doorId = GetDoorId(doors);
            // A null result here only means the door collection was null.
            if (doorId == null) return false;
            // All requests run concurrently, not one after another. A failure on one door does not
            // stop the requests already sent to the others.
            var tasks = doorId.Select((id) =>
            {
                return LockAsync(id, cancellationToken);
            });
            // If any call throws, awaiting WhenAll rethrows and no bool is returned. A false from
            // a call only makes the combined result false.
            return (await Task.WhenAll(tasks)).All(b => b);
        }

        /// <summary>
        /// Follows the same pattern as the batch LockAsync: null gives false, empty gives true, and
        /// every door is requested concurrently.
        /// </summary>
        public async Task<bool> DisableReaderAsync(IEnumerable<SmartService.Client.Business.Models.Doors.DoorFieldModel> doors, CancellationToken cancellationToken)
        {
            IEnumerable<int> doorId = GetDoorId(doors);
            if (doorId == null) return false;
            var tasks = doorId.Select((id) =>
            {
                return DisableReaderAsync(id, cancellationToken);
            });
            // The result is true only when every door's reader was disabled. A partial failure
            // still leaves the other readers disabled.
            return (await Task.WhenAll(tasks)).All(b => b);
        }

        /// <summary>
        /// Follows the same pattern as the batch LockAsync: null gives false, empty gives true, and
        /// every door is requested concurrently.
        /// </summary>
        public async Task<bool> EnableReaderAsync(IEnumerable<SmartService.Client.Business.Models.Doors.DoorFieldModel> doors, CancellationToken cancellationToken)
        {
            IEnumerable<int> doorId = GetDoorId(doors);
            if (doorId == null) return false;
            var tasks = doorId.Select((id) =>
            {
                return EnableReaderAsync(id, cancellationToken);
            });
            return (await Task.WhenAll(tasks)).All(b => b);
        }

        /// <summary>
        /// Calls the single-door overload, which takes no floor list, for each door. The combined
        /// result is true only if all calls return true.
        /// </summary>
        public async Task<bool> EnableElevatorFloorAsync(IEnumerable<SmartService.Client.Business.Models.Doors.DoorFieldModel> doors, CancellationToken cancellationToken)
        {
            IEnumerable<int> doorId = GetDoorId(doors);
            if (doorId == null) return false;
            var tasks = doorId.Select((id) =>
            {
                return EnableElevatorFloorAsync(id, cancellationToken);
            });
            return (await Task.WhenAll(tasks)).All(b => b);
        }

        /// <summary>
        /// Checks for null here, because projecting door.Id on a null collection would throw before
        /// the id overload could do its own check.
        /// </summary>
        public async Task<bool> BackToScheduleAsync(IEnumerable<SmartService.Client.Business.Models.Doors.DoorFieldModel> doors, CancellationToken cancellationToken)
        {
            if (doors == null) return false;
            return await BackToScheduleAsync(doors.Select(door => door.Id), cancellationToken);
        }

        /// <summary>
        /// Sends a back-to-schedule request for each id concurrently. Null gives false and empty
        /// gives true. Duplicate ids produce duplicate requests.
        /// </summary>
        public async Task<bool> BackToScheduleAsync(IEnumerable<int> doorId, CancellationToken cancellationToken)
        {
            if (doorId == null) return false;
            var tasks = doorId.Select((id) =>
            {
                // This goes to the context directly, because this service has no single-door
                // back-to-schedule method.
                return context.Elevator.BackToScheduleAsync(id, cancellationToken);
            });
            return (await Task.WhenAll(tasks)).All(b => b);
        }

        /// <summary>
        /// The same floorListId instance is passed to every door's request, so it must not be
        /// changed while the requests are in flight.
        /// </summary>
        public async Task<bool> BackToScheduleAsync(IEnumerable<int> doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            if (doorId == null) return false;
            var tasks = doorId.Select((id) =>
            {
                return context.Elevator.BackToScheduleAsync(id, floorListId, cancellationToken);
            });
            return (await Task.WhenAll(tasks)).All(b => b);
        }
 
        /// <summary>
        /// Returns null for a null input so callers can tell "no collection" apart from an empty
        /// one. A null element inside the collection throws when the sequence is enumerated.
        /// </summary>
        private IEnumerable<int> GetDoorId(IEnumerable<SmartService.Client.Business.Models.Doors.DoorFieldModel> doors)
        {
            return doors?.Select(door => door.Id);
        }

    }
}
