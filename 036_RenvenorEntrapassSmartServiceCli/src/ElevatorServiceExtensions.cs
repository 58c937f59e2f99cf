using Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provides extensions methods for <see cref="IElevatorService"/>.
    /// </summary>
    public static class ElevatorServiceExtensions
    {
        /// <summary>
        /// Gets the list of Elevator objects contained in Entrapass Database and the linked fields specified, if any.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use ReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <param name="options"></param>
        /// <returns>An object enumeration containing <see cref="ElevatorFieldModel"/> objects.</returns>
        public static IEnumerable<ElevatorFieldModel> GetList(this IElevatorService service, ElevatorExtraFieldType extraFields = ElevatorExtraFieldType.Standard, ElevatorOptions options = null) => AsyncHelper.RunSync(() => service.GetListAsync(extraFields, options));

        /// <summary>
        /// Give a temporary fix access to a given doorid and floorGroupId
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="floorGroupId"></param>
        /// <returns></returns>
        public static bool OneTimeAccess(this IElevatorService service, int doorId, int floorGroupId) => AsyncHelper.RunSync(() => service.OneTimeAccessAsync(doorId, floorGroupId));

        /// <summary>
        /// Lock the given elevator
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <returns></returns>
        public static bool Lock(this IElevatorService service, int doorId) => AsyncHelper.RunSync(() => service.LockAsync(doorId));

        /// <summary>
        /// Unlock the given elevator
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="floorGroupId"></param>
        /// <returns></returns>
        public static bool Unlock(this IElevatorService service, int doorId, int floorGroupId) => AsyncHelper.RunSync(() => service.UnlockAsync(doorId, floorGroupId));

        /// <summary>
        /// Unlock the elevator temporarily
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="duration"></param>
        /// <param name="floorGroupId"></param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns></returns>
        public static bool UnlockTemporary(this IElevatorService service, int doorId, TimeSpan duration, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.UnlockTemporaryAsync(doorId, duration, floorGroupId, cancellationToken));

        /// <summary>
        /// Enable the floor of the controller associated to this reader
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns></returns>
        public static bool EnableElevatorFloor(this IElevatorService service, int doorId, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.EnableElevatorFloorAsync(doorId, cancellationToken));

        /// <summary>
        /// Enable the elevator reader
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns></returns>
        public static bool EnableElevatorReader(this IElevatorService service, int doorId, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.EnableReaderAsync(doorId, cancellationToken));

        /// <summary>
        /// Disable the floor of the controller associated to this reader
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="floorGroupId"></param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns></returns>
        public static bool DisableElevatorFloor(this IElevatorService service, int doorId, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.DisableElevatorFloorAsync(doorId, floorGroupId, cancellationToken));

        /// <summary>
        /// disable the reader
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns></returns>
        public static bool DisableElevatorReader(this IElevatorService service, int doorId, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.DisableReaderAsync(doorId, cancellationToken));

        /// <summary>
        /// To schedule Back at the floor group, from the schedule
        /// </summary>
        /// <param name="service">An object implementing <see cref="IElevatorService"/> interface.</param>
        /// <param name="doorId"></param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns></returns>
        public static bool BackToSchedule(this IElevatorService service, int doorId, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.BackToScheduleAsync(doorId, cancellationToken));
    }
}
