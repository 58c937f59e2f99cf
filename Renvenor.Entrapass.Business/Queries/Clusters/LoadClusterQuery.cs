/*
 * Resolves IClusterService when Execute runs and loads one cluster by clusterId, using the
 * operator's SdKey. The id is stored as given and not checked, and each Execute call makes a fresh
 * service call. The response is passed back as an IRestResponse without a cast.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Clusters
{
    /// <summary>
    /// Loads one cluster (ClusterDTO) by its id; a server error comes as the error.
    /// </summary>
    public class LoadClusterQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string clusterId;

        public LoadClusterQuery(RenvenorContext context, string clusterId)
        {
            Context = context;
            this.clusterId = clusterId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IClusterService>().LoadCluster(Context.Operator.SdKey, clusterId).ErrorsAsExceptions();
        }
    }
}
