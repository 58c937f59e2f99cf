/*
 * Exposes the server's door operations to the client, and each call becomes one REST request.
 * Every public method builds a single command or query object from the session key and its
 * arguments. It then calls Execute with the endpoint address read from server configuration and
 * returns the IAsyncData that Execute gives back, without waiting on it or looking at the
 * response. The class has no fields, so its methods can be called in any order. Ordering between
 * requests, such as arming and then disarming a door, is left to the caller.
 */
using Indeed;
using System;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Client.Services.Commands.Doors;
using Renvenor.Entrapass.Client.Services.Queries.Doors;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Implements the business-layer IDoorService contract over REST. Most reads build classes from
    /// the Queries.Doors namespace and state-changing calls build classes from Commands.Doors. Both
    /// kinds are executed the same way.
    /// </summary>
    public class DoorService : Business.ServiceContracts.IDoorService
    {
        /// <summary>
        /// Base address for every request. It is fetched from ServerConfig under the
        /// EndPointServiceAddress key on each access rather than stored, so each method call uses
        /// whatever value the configuration returns at that moment.
        /// </summary>
        private string apiEndpoint
        {
            get
            {
                return Configuration.ServerConfig.Get(Configuration.ServerConfigKeys.EndPointServiceAddress);
            }
        }
        /// <summary>
        /// Sends a delete for the door with the given string id. Whether the server deleted it is
        /// only known once the returned IAsyncData completes.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> DeleteDoor(Guid sdKey, string doorId)
        {
            var d = new DeleteDoorRestCommand(sdKey, doorId);
            return d.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> GetDoorList(Guid sdKey)
        {
            var d = new GetDoorListRestQuery(sdKey);
            return d.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> GetDoorById(Guid sdKey, string doorId)
        {
            var d = new GetDoorByIdRestQuery(sdKey, doorId);
            return d.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> EditDoor(Guid sdKey, Entities.DoorDTO d)
        {
            var ed = new EditDoorRestCommand(sdKey, d);
            return ed.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> ModifyDoorUnlockSchedule(Guid sdKey, string doorId, string unlockSchedule)
        {
            var m = new ModifyDoorUnlockScheduleRestCommand(sdKey, doorId, unlockSchedule);
            return m.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Unlike most door calls, this takes the door id as an Int32 and gives the command that id
        /// instead of a DoorDTO. Callers that hold a string id must convert it first.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> UnLockDoor(Guid sdKey, Int32 doorId)
        {
            var d = new UnlockDoorRestCommand(sdKey, doorId);
            return d.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Lock, one-time access, back-to-schedule and reader enable/disable take the whole DoorDTO
        /// and pass it to their command untouched. Each command class decides which DTO fields go
        /// into the request.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> LockDoor(Guid sdKey, DoorDTO d)
        {
            var l = new LockDoorRestCommand(sdKey, d);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> OneTimeAccessOnDoor(Guid sdKey, DoorDTO d)
        {
            var s = new OneTimeAccessOnDoorRestCommand(sdKey, d);
            return s.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> DoorBackToSchedule(Guid sdKey, DoorDTO d)
        {
            var b = new DoorBackToScheduleRestCommand(sdKey, d);
            return b.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> GetIntegrationForLicenseDoor(Guid sdKey)
        {
            var g = new GetIntegrationForLicenseDoorRestQuery(sdKey);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> EnableDoorReader(Guid sdKey, DoorDTO d)
        {
            var e = new EnableDoorReaderRestCommand(sdKey, d);
            return e.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> DisableDoorReader(Guid sdKey, DoorDTO d)
        {
            var d1 = new DisableDoorReaderRestCommand(sdKey, d);
            return d1.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// delay is passed on as a string, with no parsing or range check here, so its accepted
        /// format is whatever TemporarilyUnlockDoorRestCommand and the server allow. As in
        /// UnLockDoor, the door id is an Int32.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> TemporarlyUnlockDoor(Guid sdKey, Int32 doorId, String delay)
        {
            var t = new TemporarilyUnlockDoorRestCommand(sdKey, doorId, delay);
            return t.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Goes through GetLastDoorAccessRestCommand, passing doorId and doorAccess on unchanged as
        /// strings.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> GetLastDoorAccess(Guid sdKey, string doorId, string doorAccess)
        {
            var g = new GetLastDoorAccessRestCommand(sdKey,doorId,doorAccess);
            return g.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// doorOrCabType defaults to null, and that null is handed to the query as is. When it is
        /// left out, GetSingleDoorsForSiteRestQuery decides what having no type means.
        /// </summary>
        public IAsyncData<IRestResponse> GetSingleDoorsForSite(Guid sdKey, string siteId, DoorOrCabType? doorOrCabType = null)
        {
            var g = new GetSingleDoorsForSiteRestQuery(sdKey, siteId, doorOrCabType);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetDoorsForSite(Guid sdKey, string siteId)
        {
            var g = new GetDoorsForSiteRestQuery(sdKey, siteId);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> GetDoorsFeatures(Guid sdKey)
        {
            var g = new GetDoorsFeaturesRestQuery(sdKey);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> GetDoorFeaturesById(Guid sdKey, string doorId)
        {
            var g = new GetDoorFeaturesByIdRestQuery(sdKey, doorId);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> ArmDoorById(Guid sdKey, string doorId)
        {
            var g = new ArmDoorRestCommand(sdKey, doorId);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> DisarmDoorById(Guid sdKey, string doorId)
        {
            var g = new DisarmDoorRestCommand(sdKey, doorId);
            return g.Execute(this.apiEndpoint);
        }

        #region New Services for Enterprise

        /// <summary>
        /// Differs from GetDoorsForSite only in the query class it builds. Both take the same
        /// session key and site id.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> GetFullDoorsForSite(Guid sdKey, string siteId)
        {
            var g = new GetFullDoorsForSiteRestQuery(sdKey, siteId);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> GetRollCalls(Guid sdKey)
        {
            var g = new GetRollCallsRestQuery(sdKey);
            return g.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// rollCallIndex stays a string and is not validated here.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> GetRollCallInformations(Guid sdKey, string rollCallIndex)
        {
            var g = new GetRollCallInformationsRestQuery(sdKey, rollCallIndex);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> GetGlobalInterlocks(Guid sdKey)
        {
            var g = new GetGlobalInterlocksRestQuery(sdKey);
            return g.Execute(apiEndpoint);
        }
        #endregion

        /// <summary>
        /// This method neither copies nor checks the array, so an empty or null array reaches the
        /// query constructor exactly as given. GetDoorsByAccessLevelIds below handles its array the
        /// same way.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> GetDoorsByCardTypes(Guid sdKey, String[] cardTypeIds)
        {
            var q = new GetDoorsByCardTypesRestQuery(sdKey, cardTypeIds);
            return q.Execute(this.apiEndpoint);
        }


        public IAsyncData<Framework.Rest.IRestResponse> GetDoorsByAccessLevelIds(Guid sdKey, String[] accessLevelIds)
        {
            var q = new GetDoorsByAccessLevelIdsRestQuery(sdKey, accessLevelIds);
            return q.Execute(this.apiEndpoint);
        }
        

        public IAsyncData<Framework.Rest.IRestResponse> GetDoorsByControllerId(Guid sdKey, string controllerId)
        {
            var q = new GetDoorsByControllerIdRestQuery(sdKey, controllerId);
            return q.Execute(this.apiEndpoint);
        }


        #region Exit DT Service Client.

        /// <summary>
        /// The exit-door calls mirror the entry-door ones, such as ArmDoorById and
        /// EnableDoorReader, but build exit-specific command classes. The id is passed on exactly
        /// as received.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> ArmExitDoorByEntryId(Guid sdKey, string doorId)
        {
            var g = new ArmExitDoorRestCommand(sdKey, doorId);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> DisarmExitDoorByEntryId(Guid sdKey, string doorId)
        {
            var g = new DisarmExitDoorRestCommand(sdKey, doorId);
            return g.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> EnableDoorExitReader(Guid sdKey, DoorDTO d)
        {
            var e = new EnableDoorExitReaderRestCommand(sdKey, d);
            return e.Execute(this.apiEndpoint);
        }

        public IAsyncData<Framework.Rest.IRestResponse> DisableDoorExitReader(Guid sdKey, DoorDTO d)
        {
            var d1 = new DisableDoorExitReaderRestCommand(sdKey, d);
            return d1.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// controllerId is a string, matching GetDoorsByControllerId.
        /// </summary>
        public IAsyncData<Framework.Rest.IRestResponse> GetDoorExitReaderInfosByControllerId(Guid sdKey, String controllerId)
        {
            var q = new GetDoorExitReaderInfosByControllerIdRestQuery(sdKey, controllerId);
            return q.Execute(this.apiEndpoint);
        }

        #endregion
    }
}
