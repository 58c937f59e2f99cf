/*
 * Contract for doors. It covers reading and editing doors, lock, unlock and schedule commands,
 * reader enabling for entry and exit, arming, site and controller lists, roll calls and global
 * interlocks. Every call takes sdKey and returns IAsyncData of an IRestResponse.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IDoorService
    {
        IAsyncData<IRestResponse> DeleteDoor(Guid sdKey, string doorId);

        IAsyncData<IRestResponse> GetDoorList(Guid sdKey);

        IAsyncData<IRestResponse> GetDoorById(Guid sdKey, string doorId);

        IAsyncData<IRestResponse> EditDoor(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> ModifyDoorUnlockSchedule(Guid sdKey, string doorId, string unlockSchedule);

        /// <summary>
        /// UnLockDoor and TemporarlyUnlockDoor take the door id as an Int32, while most other door
        /// calls take it as a string.
        /// </summary>
        IAsyncData<IRestResponse> UnLockDoor(Guid sdKey, Int32 doorId);

        /// <summary>
        /// These commands take a whole DoorDTO rather than an id.
        /// </summary>
        IAsyncData<IRestResponse> LockDoor(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> OneTimeAccessOnDoor(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> DoorBackToSchedule(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> GetIntegrationForLicenseDoor(Guid sdKey);

        IAsyncData<IRestResponse> EnableDoorReader(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> DisableDoorReader(Guid sdKey, DoorDTO d);

        /// <summary>
        /// The delay is passed as a string.
        /// </summary>
        IAsyncData<IRestResponse> TemporarlyUnlockDoor(Guid sdKey, Int32 doorId, String delay);

        IAsyncData<IRestResponse> GetLastDoorAccess(Guid sdKey, string doorId, string doorAccess);

        /// <summary>
        /// doorOrCabType defaults to null, so callers can leave it out.
        /// </summary>
        IAsyncData<IRestResponse> GetSingleDoorsForSite(Guid sdKey, string siteId, DoorOrCabType? doorOrCabType = null);

        /// <summary>
        /// Sites have three door queries: single, full and plain.
        /// </summary>
        IAsyncData<IRestResponse> GetDoorsForSite(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> GetDoorsFeatures(Guid sdKey);

        IAsyncData<IRestResponse> GetDoorFeaturesById(Guid sdKey, string doorId);

        IAsyncData<IRestResponse> ArmDoorById(Guid sdKey, string doorId);

        IAsyncData<IRestResponse> DisarmDoorById(Guid sdKey, string doorId);

        IAsyncData<IRestResponse> GetFullDoorsForSite(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> GetRollCalls(Guid sdKey);

        /// <summary>
        /// The roll call is chosen by an index string.
        /// </summary>
        IAsyncData<IRestResponse> GetRollCallInformations(Guid sdKey, string rollCallIndex);

        IAsyncData<IRestResponse> GetGlobalInterlocks(Guid sdKey);

        /// <summary>
        /// Both take arrays of ids, so one request covers several card types or access levels.
        /// </summary>
        IAsyncData<IRestResponse> GetDoorsByCardTypes(Guid sdKey, String[] cardTypeIds);

        IAsyncData<IRestResponse> GetDoorsByAccessLevelIds(Guid sdKey, String[] accessLevelIds);

        IAsyncData<IRestResponse> GetDoorsByControllerId(Guid sdKey, string controllerId);

        /// <summary>
        /// Arming and disarming of the exit door are addressed through the doorId parameter.
        /// </summary>
        IAsyncData<IRestResponse> ArmExitDoorByEntryId(Guid sdKey, string doorId);

        IAsyncData<IRestResponse> DisarmExitDoorByEntryId(Guid sdKey, string doorId);

        IAsyncData<IRestResponse> EnableDoorExitReader(Guid sdKey, DoorDTO d);

        IAsyncData<IRestResponse> DisableDoorExitReader(Guid sdKey, DoorDTO d);

        /// <summary>
        /// The controller id is a String here, as in GetDoorsByControllerId.
        /// </summary>
        IAsyncData<IRestResponse> GetDoorExitReaderInfosByControllerId(Guid sdKey, String controllerId);
    }
}
