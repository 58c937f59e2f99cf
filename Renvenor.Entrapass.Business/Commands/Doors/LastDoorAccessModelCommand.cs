/*
 * Builds one call to the door service, made only when Execute runs, from the door id and the
 * access kind turned into its number as text.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Doors
{
    /// <summary>
    /// The last access of a door (its status lines, for that kind of door access); a server error
    /// comes as the error.
    /// </summary>
    public class LastDoorAccessModelCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string doorId;
        private readonly DoorAccess doorAccessType;

        public LastDoorAccessModelCommand(RenvenorContext context, string doorId, DoorAccess doorAccessType)
        {
            Context = context;
            this.doorId = doorId;
            this.doorAccessType = doorAccessType;
        }

        /// <summary>
        /// The session key is read from the operator when Execute runs, not when the command is
        /// built.
        /// </summary>
        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The enum goes as its number text, so a member's value is what the server sees;
            // invariant culture keeps the digits free of local formatting.
            return ServiceProvider.Instance.Resolve<IDoorService>()
                .GetLastDoorAccess(Context.Operator.SdKey, doorId, ((int)doorAccessType).ToString(System.Globalization.CultureInfo.InvariantCulture))
                .ErrorsAsExceptions();
        }
    }
}
