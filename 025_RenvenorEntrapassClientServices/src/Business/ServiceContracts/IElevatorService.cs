/*
 * Contract for elevator commands, most of which take a DoorDTO. Unlock, one-time access, floor
 * disable and temporary unlock also take floorGroupID.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IElevatorService
    {
        IAsyncData<IRestResponse> LockElevator(Guid sdKey, DoorDTO d);

        /// <summary>
        /// The elevator is given as an int doorId here rather than a DoorDTO.
        /// </summary>
        IAsyncData<IRestResponse> UnLockElevator(Guid sdKey, Int32 doorId, string floorGroupID);

        IAsyncData<IRestResponse> OneTimeAccessOnElevator(Guid sdKey, DoorDTO d, string floorGroupID);

        IAsyncData<IRestResponse> ElevatorBackToSchedule(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> EnableElevatorReader(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> EnableElevatorFloor(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> DisableElevatorFloor(Guid sdKey, DoorDTO d, string floorGroupID);

        IAsyncData<IRestResponse> DisableElevatorReader(Guid sdKey, DoorDTO d);

        /// <summary>
        /// The delay is a string, as in the door contract.
        /// </summary>
        IAsyncData<IRestResponse> TemporarlyUnlockElevator(Guid sdKey, int doorId, String delay, string floorGroupID);

        /// <summary>
        /// Lists the elevators of one site.
        /// </summary>
        IAsyncData<IRestResponse> GetElevatorsForSite(Guid sdKey, string siteId);
    }
}
