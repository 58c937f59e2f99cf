using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Doors
{
    /// <summary>
    /// Unlocks the door (operator unlock) until it is locked or put back to its schedule; a server error comes as the error.
    /// </summary>
    public class UnlockDoorCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string doorId;

        public UnlockDoorCommand(RenvenorContext context, string doorId)
        {
            Context = context;
            this.doorId = doorId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>().UnLockDoor(Context.Operator.SdKey, int.Parse(doorId)).ErrorsAsExceptions();
        }
    }
}
