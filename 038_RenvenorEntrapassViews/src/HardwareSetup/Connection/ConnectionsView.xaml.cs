using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.Views.HardwareSetup.Connection
{
    /// <summary>
    /// The hardware setup's connections page over GatewaysAndClustersViewModel: the gateways and
    /// clusters (the one the navigation names selected), the selected one's connections
    /// (ConnectionsSource) and the selected connection's controllers.
    /// </summary>
    public partial class ConnectionsView : Page
    {
        public ConnectionsView()
        {
            InitializeComponent();
            DataContext = new GatewaysAndClustersViewModel();
        }
    }
}
