/*
 * Fetches one door's record by its numeric id. The id is kept as an int and is only turned into
 * text when Execute builds the service call, with the operator's SdKey from the context.
 */
using System.Globalization;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Doors
{
    /// <summary>
    /// One door's record (DoorDTO, the client services' door by id); a server error comes as the error.
    /// </summary>
    public class LoadDoorByIdQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly int doorId;

        public LoadDoorByIdQuery(int doorId, RenvenorContext context)
        {
            Context = context;
            this.doorId = doorId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // InvariantCulture fixes the text form whatever the machine's culture: 42 becomes
            // "42", and a negative id always gets the invariant "-" sign.
            return ServiceProvider.Instance.Resolve<IDoorService>().GetDoorById(Context.Operator.SdKey, doorId.ToString(CultureInfo.InvariantCulture)).ErrorsAsExceptions();
        }
    }
}
