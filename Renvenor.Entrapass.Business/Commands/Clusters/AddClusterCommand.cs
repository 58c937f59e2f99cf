/*
 * Keeps the ClusterInfo it is given and turns it into a DTO only when Execute runs, not in the
 * constructor. The service comes from ServiceProvider.Instance and the key from the context's
 * current operator, and both are read at execution.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Clusters
{
    /// <summary>
    /// Adds the cluster; the server answers its new id.
    /// </summary>
    public class AddClusterCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly ClusterInfo cluster;

        public AddClusterCommand(ClusterInfo cluster, RenvenorContext context)
        {
            this.cluster = cluster;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        /// <summary>
        /// Each call builds a new DTO from the stored cluster as it stands at that moment.
        /// </summary>
        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IClusterService>()
                .AddCluster(Context.Operator.SdKey, cluster.ToDTO())
                .ErrorsAsExceptions();
        }
    }
}
