using System.Windows.Controls;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Views.HardwareSetup.Relay;

namespace Renvenor.Entrapass.Views.HardwareSetup.Input
{
    /// <summary>
    /// The hardware setup's inputs page: the server's inputs (no view model of the first commit is
    /// for this page).
    /// </summary>
    public partial class HardwareSetupInputsView : Page
    {
        public HardwareSetupInputsView()
        {
            InitializeComponent();
            Loaded += (sender, e) => HardwareSetupRelaysView.Load(ComponentList, ComponentType.INPUT);
        }
    }
}
