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
    /// Puts the door back to its unlock schedule (locked when it has none or the schedule is off); a server error comes as the error.
    /// </summary>
    public class DoorBackToScheduleCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string doorId;

        public DoorBackToScheduleCommand(RenvenorContext context, string doorId)
        {
            Context = context;
            this.doorId = doorId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>().DoorBackToSchedule(Context.Operator.SdKey, new DoorDTO { ID = doorId }).ErrorsAsExceptions();
        }
    }
}
