/*
 * Follows the same pattern as adding a cluster, but sends the DTO to UpdateCluster. The stored
 * cluster is converted with ToDTO at each Execute, and the service and the current operator's key
 * are looked up at that moment.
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
    /// Saves the cluster's names and comment.
    /// </summary>
    public class UpdateClusterCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly ClusterInfo cluster;

        public UpdateClusterCommand(ClusterInfo cluster, RenvenorContext context)
        {
            this.cluster = cluster;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        /// <summary>
        /// Nothing here checks that the cluster already exists on the server; that is left to the
        /// service.
        /// </summary>
        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IClusterService>()
                .UpdateCluster(Context.Operator.SdKey, cluster.ToDTO())
                .ErrorsAsExceptions();
        }
    }
}
