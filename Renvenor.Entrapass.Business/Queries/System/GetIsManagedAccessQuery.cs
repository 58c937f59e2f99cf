using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Queries;

namespace Renvenor.Entrapass.Business.Queries.System
{
    /// <summary>
    /// Asks the server at an address (not necessarily the context's) for its SmartService version
    /// and connection name. A server that does not answer comes as the error.
    /// </summary>
    public class GetIsManagedAccessQuery : IAsyncQuery<RenvenorContext, IsManagedAccessDTO>
    {
        private readonly string endPointAddress;

        public GetIsManagedAccessQuery(RenvenorContext context, string endPointAddress)
        {
            Context = context;
            this.endPointAddress = endPointAddress;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IsManagedAccessDTO> Execute()
        {
            return ServiceProvider.Instance.Resolve<IServerService>().GetIsManagedAccess(endPointAddress)
                .ErrorsAsExceptions()
                .Select(response => (IsManagedAccessDTO)response)
                .AsAsyncData();
        }
    }
}
