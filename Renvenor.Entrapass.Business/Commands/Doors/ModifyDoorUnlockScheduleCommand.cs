/*
 * Stores a door id and a schedule id and sends both, as strings, to
 * IDoorService.ModifyDoorUnlockSchedule along with the current operator's SdKey. The service is
 * resolved from ServiceProvider.Instance at Execute time.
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
    /// Gives a door the schedule that unlocks it; a server error comes as the error.
    /// </summary>
    public class ModifyDoorUnlockScheduleCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string doorId;
        private readonly string scheduleId;

        /// <summary>
        /// The argument order here is context, door, schedule; swapping the two string ids still
        /// compiles but sends the wrong ones.
        /// </summary>
        public ModifyDoorUnlockScheduleCommand(RenvenorContext context, string doorId, string scheduleId)
        {
            Context = context;
            this.doorId = doorId;
            this.scheduleId = scheduleId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>().ModifyDoorUnlockSchedule(Context.Operator.SdKey, doorId, scheduleId).ErrorsAsExceptions();
        }
    }
}
