using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Components
{
    /// <summary>
    /// A component's full status (its status lines) as the server answers it; a server error comes
    /// as the error.
    /// </summary>
    public class LoadComponentFullStatusQuery
    {
        private readonly string componentId;

        public LoadComponentFullStatusQuery(string componentId, RenvenorContext context)
        {
            this.componentId = componentId;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IComponentsStatesService>().GetComponentFullStatus(Context.Operator.SdKey, componentId).ErrorsAsExceptions();
        }
    }
}
