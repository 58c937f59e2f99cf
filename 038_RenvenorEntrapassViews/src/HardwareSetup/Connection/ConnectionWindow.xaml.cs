using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.HardwareSetup.Connection
{
    /// <summary>
    /// The connection window of WindowType.ConnectionDetails over ConnectionWindowViewModel (set as its data context by the window service).
    /// </summary>
    public partial class ConnectionWindow : RadWindow
    {
        public ConnectionWindow()
        {
            InitializeComponent();
        }
    }
}
