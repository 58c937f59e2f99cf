using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Site;

namespace Renvenor.Entrapass.Views.HardwareSetup.Site
{
    /// <summary>
    /// The hardware setup's sites page over HardwareSetupSitesViewModel: the sites (clusters) with
    /// the name filter, the selected one's connections, the site and connection windows' commands.
    /// </summary>
    public partial class HardwareSetupSitesView : Page
    {
        public HardwareSetupSitesView()
        {
            InitializeComponent();
            var viewModel = new HardwareSetupSitesViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadPage();
        }
    }
}
