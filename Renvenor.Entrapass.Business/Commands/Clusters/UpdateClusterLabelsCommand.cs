/*
 * Passes an ArrayOfClusterLabelDTO unchanged to the IClusterService method named
 * UpdateClusterLabelsCommand, together with the current operator's SdKey. No conversion happens
 * here, so the caller builds the full label array.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Clusters
{
    /// <summary>
    /// Saves the clusters' custom labels (the whole set).
    /// </summary>
    public class UpdateClusterLabelsCommand : IAsyncCommand<RenvenorContext>
    {
        /// <summary>
        /// Sent as is at each Execute; because the whole set is saved, labels left out of this
        /// array are not part of what is sent.
        /// </summary>
        private readonly ArrayOfClusterLabelDTO labels;

        public UpdateClusterLabelsCommand(ArrayOfClusterLabelDTO labels, RenvenorContext context)
        {
            this.labels = labels;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IClusterService>()
                .UpdateClusterLabelsCommand(Context.Operator.SdKey, labels)
                .ErrorsAsExceptions();
        }
    }
}
