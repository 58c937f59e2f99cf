using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Doors
{
    /// <summary>
    /// A door's features (its gateway, site and cluster) as the server answers them; a server error
    /// comes as the error.
    /// </summary>
    public class LoadDoorFeaturesByIdQuery
    {
        private readonly string doorId;

        public LoadDoorFeaturesByIdQuery(string doorId, RenvenorContext context)
        {
            this.doorId = doorId;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDoorService>().GetDoorFeaturesById(Context.Operator.SdKey, doorId).ErrorsAsExceptions();
        }
    }
}
