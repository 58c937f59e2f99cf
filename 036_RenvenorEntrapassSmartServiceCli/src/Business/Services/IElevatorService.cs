/*
 * Declares the elevator operations a client can call: a list of elevator cabs, the floors an owner
 * holds, and door commands sent to one cab. Most commands come as two overloads, one naming a
 * single floor group by id and one taking a list of floor ids. Every call returns a Task and takes
 * an optional cancellation token, and the commands report their outcome as a bool.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Elevator cabs (doors of elevator type) and their floors: the door commands, for one floor
    /// group or a list of floors.
    /// </summary>
    public interface IElevatorService
    {
        /// <summary>
        /// Both extraFields and options are optional; with neither given it asks for Standard extra
        /// fields and options stays null.
        /// </summary>
        Task<IEnumerable<ElevatorFieldModel>> GetListAsync(ElevatorExtraFieldType extraFields = ElevatorExtraFieldType.Standard, ElevatorOptions options = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Unlike GetElevatorFloorOwnerAsync, this one can also include undefined floors and choose
        /// extra fields; these default to off and Standard.
        /// </summary>
        Task<IEnumerable<ElevatorFloorFieldModel>> GetElevatorFloorListOwnerAsync(int ownerId, bool includeUndefined = false, ElevatorFloorExtraFieldType extraFields = ElevatorFloorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<ElevatorFloorFieldModel>> GetElevatorFloorOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> OneTimeAccessAsync(int doorId, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> OneTimeAccessAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// This overload takes only the door, with no floor group or floor list.
        /// </summary>
        Task<bool> LockAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> LockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UnlockAsync(int doorId, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UnlockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the same door, duration and floor group as UnlockFloorGroupTemporaryAsync; the
        /// floor-list form is UnlockElevatorFloorsTemporaryAsync.
        /// </summary>
        Task<bool> UnlockTemporaryAsync(int doorId, TimeSpan duration, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UnlockFloorGroupTemporaryAsync(int doorId, TimeSpan duration, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UnlockElevatorFloorsTemporaryAsync(int doorId, TimeSpan duration, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The single-argument overload names no floors, while the matching
        /// DisableElevatorFloorAsync overload needs a floor group id.
        /// </summary>
        Task<bool> EnableElevatorFloorAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> EnableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DisableElevatorFloorAsync(int doorId, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DisableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Reader enable and disable act on the whole door and take no floor arguments.
        /// </summary>
        Task<bool> EnableReaderAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DisableReaderAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> BackToScheduleAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> BackToScheduleAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
