using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.HardwareSetup;

namespace Renvenor.Entrapass.Views.HardwareSetup
{
    /// <summary>
    /// The menu page over HardwareSetupInfoViewModel: a tile per item the operator's rights allow.
    /// </summary>
    public partial class HardwareSetupInfoView : Page
    {
        public HardwareSetupInfoView()
        {
            InitializeComponent();
            DataContext = new HardwareSetupInfoViewModel();
        }
    }
}
