using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Site
{
    /// <summary>
    /// A cluster (a site of the hardware setup) as a source of connections.
    /// </summary>
    public class ClusterViewModel : ConnectionsSource
    {
        /// <summary>
        /// With loadConnections false, setting the ID does not read the cluster's connections.
        /// </summary>
        public ClusterViewModel(bool loadConnections)
            : base(loadConnections)
        {
        }

        /// <summary>
        /// Clusters are kept by the corporate gateway.
        /// </summary>
        public override bool IsCorporate
        {
            get { return true; }
        }
    }
}
