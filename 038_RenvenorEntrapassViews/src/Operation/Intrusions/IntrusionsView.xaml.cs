using System.Linq;
using System.Windows.Controls;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Commands.Intrusions;
using Renvenor.Entrapass.ViewModels.Operation.Intrusions;

namespace Renvenor.Entrapass.Views.Operation.Intrusions
{
    /// <summary>
    /// The intrusion page over IntrusionsViewModel: the gateways (loaded when the page is shown), the
    /// chosen gateway's component rows (LoadIntrusionsForGatewayCommand) with their states, pin and
    /// monitor, and each row's operations on the selected components; leaving the page ends the
    /// states' automatic refresh.
    /// </summary>
    public partial class IntrusionsView : Page
    {
        public IntrusionsView()
        {
            InitializeComponent();
            var viewModel = new IntrusionsViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadGateways();
            Unloaded += (sender, e) => viewModel.CompositeDisposable.Dispose();
            GatewayList.SelectionChanged += (sender, e) =>
            {
                viewModel.SelectedGatewayInfo = GatewayList.SelectedItem as GatewayInfo;
                if (viewModel.SelectedGatewayInfo != null)
                {
                    new LoadIntrusionsForGatewayCommand().Apply(viewModel);
                }
            };
            ComponentList.SelectionChanged += (sender, e) =>
                viewModel.SelectedPanelComponents = ComponentList.SelectedItems.Cast<IntrusionViewModel>().Select(row => row.PanelComponentInfo).ToList();
        }
    }
}
