/*
 * Builds a DoorDTO carrying only the door id and hands it to IDoorService.LockDoor with the SdKey
 * of the context's current operator. The service is resolved from ServiceProvider.Instance when
 * Execute runs.
 */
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
    /// Locks the door; a server error comes as the error.
    /// </summary>
    public class LockDoorCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string doorId;

        public LockDoorCommand(RenvenorContext context, string doorId)
        {
            Context = context;
            this.doorId = doorId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Unlike the unlock commands, the id stays a string and travels inside a DTO rather
            // than as a number.
            return ServiceProvider.Instance.Resolve<IDoorService>().LockDoor(Context.Operator.SdKey, new DoorDTO { ID = doorId }).ErrorsAsExceptions();
        }
    }
}
