/*
 * Routes one request to one of two services. When isElevator is true it calls IElevatorService and
 * also passes the floor group id; otherwise it calls IDoorService and does not pass that id. Only
 * the chosen service is resolved, and the error wrapping is applied once to whichever call was
 * made.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Doors
{
    /// <summary>
    /// Unlocks a door, or an elevator's floor group, for the delay given (in seconds); a server error
    /// comes as the error.
    /// </summary>
    public class TemporaryUnlockDoorModelCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly int doorId;
        private readonly bool isElevator;
        /// <summary>
        /// Kept as a string and passed through unparsed, so its format is whatever the services
        /// accept; nothing here checks that it is a number.
        /// </summary>
        private readonly string delay;
        private readonly string floorGroupId;

        public TemporaryUnlockDoorModelCommand(int doorId, bool isElevator, RenvenorContext context, string delay, string floorGroupId)
        {
            Context = context;
            this.doorId = doorId;
            this.isElevator = isElevator;
            this.delay = delay;
            this.floorGroupId = floorGroupId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return (isElevator
                    ? ServiceProvider.Instance.Resolve<IElevatorService>().TemporarlyUnlockElevator(Context.Operator.SdKey, doorId, delay, floorGroupId)
                    : ServiceProvider.Instance.Resolve<IDoorService>().TemporarlyUnlockDoor(Context.Operator.SdKey, doorId, delay))
                .ErrorsAsExceptions();
        }
    }
}
