/*
 * Has the same shape as the timed unlock, but with no delay. isElevator picks either
 * IElevatorService.UnLockElevator, which also gets the floor group id, or IDoorService.UnLockDoor,
 * which gets only the door id. Only the chosen service is resolved, at Execute time.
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
    /// Unlocks a door, or an elevator's floor group; a server error comes as the error.
    /// </summary>
    public class UnlockDoorModelCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly int doorId;
        private readonly bool isElevator;
        /// <summary>
        /// Read only on the elevator path; for a door it may be null, since Execute never touches
        /// it there.
        /// </summary>
        private readonly string floorGroupId;

        public UnlockDoorModelCommand(int doorId, bool isElevator, RenvenorContext context, string floorGroupId)
        {
            Context = context;
            this.doorId = doorId;
            this.isElevator = isElevator;
            this.floorGroupId = floorGroupId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return (isElevator
                    ? ServiceProvider.Instance.Resolve<IElevatorService>().UnLockElevator(Context.Operator.SdKey, doorId, floorGroupId)
                    : ServiceProvider.Instance.Resolve<IDoorService>().UnLockDoor(Context.Operator.SdKey, doorId))
                .ErrorsAsExceptions();
        }
    }
}
