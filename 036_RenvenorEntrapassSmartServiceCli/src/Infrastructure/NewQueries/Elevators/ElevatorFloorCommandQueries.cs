/*
 * Builds the elevator floor commands. Each subclass only picks the endpoint name, and the shared
 * base sends a PUT to that endpoint. The PUT carries the session key, the cab id and the floor
 * group id as URL parameters, and the floor group id again as the XML body. The answer is read as
 * ServiceCommandResultDto, so error answers surface as the exceptions raised by the query's
 * SendAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Elevators
{
    /// <summary>
    /// A door command for some floors of an elevator cab, sent like TemporarilyUnlockElevator: the
    /// door endpoint with the cab id and the floor group id (or floor ids, comma-separated).
    /// </summary>
    public abstract class ElevatorFloorCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Set once by the subclass constructor and read-only, so one instance always sends the
        /// same command to the same endpoint.
        /// </summary>
        private readonly string endpoint;
        private readonly string id;
        private readonly string floorGroupID;

        protected ElevatorFloorCommandQuery(string endpoint, string id, string floorGroupID)
        {
            this.endpoint = endpoint;
            this.id = id;
            this.floorGroupID = floorGroupID;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // A new builder is made on every call, so running the same query twice sends two
            // independent requests to the given system's address.
            return QueryBuilder.Create(system.Uri)
                .Endpoint(endpoint)
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .UrlParameter("floorGroupID", floorGroupID)
                .PutXml(floorGroupID)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    public class UnlockElevatorCommandQuery : ElevatorFloorCommandQuery
    {
        public UnlockElevatorCommandQuery(string id, string floorGroupID) : base("UnlockDoor", id, floorGroupID)
        {
        }
    }

    public class LockElevatorCommandQuery : ElevatorFloorCommandQuery
    {
        public LockElevatorCommandQuery(string id, string floorGroupID) : base("LockDoor", id, floorGroupID)
        {
        }
    }

    public class OneTimeAccessElevatorCommandQuery : ElevatorFloorCommandQuery
    {
        public OneTimeAccessElevatorCommandQuery(string id, string floorGroupID) : base("OneTimeAccess", id, floorGroupID)
        {
        }
    }

    public class DisableElevatorFloorCommandQuery : ElevatorFloorCommandQuery
    {
        public DisableElevatorFloorCommandQuery(string id, string floorGroupID) : base("DisableElevatorFloor", id, floorGroupID)
        {
        }
    }

    public class ElevatorFloorsBackToScheduleCommandQuery : ElevatorFloorCommandQuery
    {
        /// <summary>
        /// The back-to-schedule command goes to a door-group endpoint, while the other subclasses
        /// use the plain door endpoint names.
        /// </summary>
        public ElevatorFloorsBackToScheduleCommandQuery(string id, string floorGroupID) : base("ElevatorBackToScheduleDoorGroup", id, floorGroupID)
        {
        }
    }
}
