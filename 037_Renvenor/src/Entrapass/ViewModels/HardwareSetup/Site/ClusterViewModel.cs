using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Site
{
    /// <summary>
    /// A cluster (a site of the hardware setup) as a source of connections, with the cluster its
    /// window edits.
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

        public ClusterInfo ClusterInfo
        {
            get { return GetValue(() => ClusterInfo); }
            set { SetValue(() => ClusterInfo, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        /// <summary>
        /// Whether the cluster's names or comment were changed since it was read.
        /// </summary>
        public bool HasChanged
        {
            get { return ClusterInfo != null && ClusterInfo.HasBeenChanged; }
        }
    }
}
