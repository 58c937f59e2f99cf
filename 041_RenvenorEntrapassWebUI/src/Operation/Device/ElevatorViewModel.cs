/*
 * Passes elevator commands for a door straight to ApplicationContext.ElevatorService and hands
 * back the service's Task<bool> without awaiting it. The class keeps no state of its own, so its
 * methods can be called in any order. Several commands come as overloads: one takes a single floor
 * group id, another an explicit list of floor ids, and some take only the door id. Because the
 * tasks are returned as they are, their results, cancellation and faults reach whoever awaits
 * them.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Web.UI.Operation.Device
{
    public class ElevatorViewModel : ViewModelBase
    {
        /// <summary>
        /// The floor group id overload and the floor id list overload each pick the matching
        /// service overload; neither argument is checked here.
        /// </summary>
        public Task<bool> OneTimeAccessAsync(int doorId, int floorGroupId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.OneTimeAccessAsync(doorId, floorGroupId, cancellationToken);
        }

        public Task<bool> OneTimeAccessAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.OneTimeAccessAsync(doorId, floorListId, cancellationToken);
        }

        public Task<bool> UnlockAsync(int doorId, int floorGroupId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.UnlockAsync(doorId, floorGroupId, cancellationToken);
        }

        public Task<bool> UnlockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.UnlockAsync(doorId, floorListId, cancellationToken);
        }

        /// <summary>
        /// UnlockTemporaryAsync and UnlockFloorGroupTemporaryAsync take the same arguments but call
        /// different service methods, so choose between them by name, not by signature.
        /// </summary>
        public Task<bool> UnlockTemporaryAsync(int doorId, System.TimeSpan duration, int floorGroupId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.UnlockTemporaryAsync(doorId, duration, floorGroupId, cancellationToken);
        }

        public Task<bool> UnlockFloorGroupTemporaryAsync(int doorId, System.TimeSpan duration, int floorGroupId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.UnlockFloorGroupTemporaryAsync(doorId, duration, floorGroupId, cancellationToken);
        }

        /// <summary>
        /// Temporary unlock for an explicit list of floors; the duration is passed through
        /// unchanged.
        /// </summary>
        public Task<bool> UnlockElevatorFloorsTemporaryAsync(int doorId, System.TimeSpan duration, List<int> floorListId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.UnlockElevatorFloorsTemporaryAsync(doorId, duration, floorListId, cancellationToken);
        }

        /// <summary>
        /// Without a floor list, the service is given only the door id.
        /// </summary>
        public Task<bool> EnableElevatorFloorAsync(int doorId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.EnableElevatorFloorAsync(doorId, cancellationToken);
        }

        public Task<bool> EnableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.EnableElevatorFloorAsync(doorId, floorListId, cancellationToken);
        }

        public Task<bool> DisableElevatorFloorAsync(int doorId, int floorGroupId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.DisableElevatorFloorAsync(doorId, floorGroupId, cancellationToken);
        }

        public Task<bool> DisableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.DisableElevatorFloorAsync(doorId, floorListId, cancellationToken);
        }

        public Task<bool> LockAsync(int doorId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.LockAsync(doorId, cancellationToken);
        }

        public Task<bool> LockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.LockAsync(doorId, floorListId, cancellationToken);
        }

        /// <summary>
        /// The service takes a set of doors, so the single door id is wrapped in a one-element
        /// array.
        /// </summary>
        public Task<bool> BackToScheduleAsync(int doorId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.BackToScheduleAsync(new[] { doorId }, cancellationToken);
        }

        public Task<bool> EnableReaderAsync(int doorId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.EnableReaderAsync(doorId, cancellationToken);
        }

        /// <summary>
        /// Uses the same one-element array wrapping as the door-only overload, with the floor id
        /// list passed alongside.
        /// </summary>
        public Task<bool> BackToScheduleAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.BackToScheduleAsync(new[] { doorId }, floorListId, cancellationToken);
        }

        /// <summary>
        /// Reader commands take only the door id, with no floor selection.
        /// </summary>
        public Task<bool> DisableReaderAsync(int doorId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ElevatorService.DisableReaderAsync(doorId, cancellationToken);
        }
    }
}
