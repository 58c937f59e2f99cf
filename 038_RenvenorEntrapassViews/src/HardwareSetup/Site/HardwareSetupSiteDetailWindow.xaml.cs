using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.HardwareSetup.Site
{
    /// <summary>
    /// The site (cluster) window of WindowType.HardwareSetupSiteDetailWindow over HardwareSetupSiteDetailViewModel (set as its data context by the window service).
    /// </summary>
    public partial class HardwareSetupSiteDetailWindow : RadWindow
    {
        public HardwareSetupSiteDetailWindow()
        {
            InitializeComponent();
        }
    }
}
