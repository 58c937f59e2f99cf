/*
 * Sends elevator control requests to the server the same way the door client does. Each method
 * creates one elevator command or query from the session key and its arguments, executes it
 * against the endpoint read from ServerConfig, and returns the pending IAsyncData. Elevators are
 * identified by a DoorDTO or an Int32 door id, and several calls also take a floor group id
 * string. Nothing is stored between calls.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Elevators;
using Renvenor.Entrapass.Client.Services.Queries.Elevators;
using Renvenor.Entrapass.Configuration;
using Indeed;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class ElevatorService : IElevatorService
    {
        /// <summary>
        /// Read from ServerConfig on every access. Each service class in this namespace declares
        /// its own identical copy of this property.
        /// </summary>
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }

        public IAsyncData<IRestResponse> LockElevator(Guid sdKey, DoorDTO d)
        {
            var l = new LockElevatorRestCommand(sdKey, d);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Takes an Int32 door id plus the floor group id rather than a DoorDTO, matching the
        /// signature of TemporarlyUnlockElevator rather than that of LockElevator.
        /// </summary>
        public IAsyncData<IRestResponse> UnLockElevator(Guid sdKey, Int32 doorId, string floorGroupID)
        {
            var l = new UnlockElevatorRestCommand(sdKey, doorId, floorGroupID);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> OneTimeAccessOnElevator(Guid sdKey, DoorDTO d, string floorGroupID)
        {
            var l = new OneTimeAccessOnElevatorRestCommand(sdKey, d, floorGroupID);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> ElevatorBackToSchedule(Guid sdKey, DoorDTO d)
        {
            var l = new ElevatorBackToScheduleRestCommand(sdKey, d);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> EnableElevatorReader(Guid sdKey, DoorDTO d)
        {
            var l = new EnableElevatorReaderRestCommand(sdKey, d);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> EnableElevatorFloor(Guid sdKey, DoorDTO d)
        {
            var l = new EnableElevatorFloorRestCommand(sdKey, d);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Only the disable path takes a floor group id, and it builds the plural
        /// DisableElevatorFloorsRestCommand. EnableElevatorFloor sends just the DTO.
        /// </summary>
        public IAsyncData<IRestResponse> DisableElevatorFloor(Guid sdKey, DoorDTO d, string floorGroupID)
        {
            var l = new DisableElevatorFloorsRestCommand(sdKey, d, floorGroupID);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> DisableElevatorReader(Guid sdKey, DoorDTO d)
        {
            var l = new DisableElevatorReaderRestCommand(sdKey, d);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// delay and floorGroupID are passed on as strings without any parsing.
        /// </summary>
        public IAsyncData<IRestResponse> TemporarlyUnlockElevator(Guid sdKey, int doorId, String delay, string floorGroupID)
        {
            var l = new TemporarilyUnlockElevatorRestCommand(sdKey, doorId, delay, floorGroupID);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetElevatorsForSite(Guid sdKey, string siteId)
        {
            var l = new GetElevatorsForSiteRestQuery(sdKey, siteId);
            return l.Execute(this.apiEndpoint);
        }
    }
}
