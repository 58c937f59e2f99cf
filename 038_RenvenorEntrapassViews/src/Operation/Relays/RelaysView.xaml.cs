using System.Linq;
using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation;
using Renvenor.Entrapass.ViewModels.Operation.Relays;

namespace Renvenor.Entrapass.Views.Operation.Relays
{
    /// <summary>
    /// The relays page over RelaysViewModel: the relays with their states; the temporary command activates
    /// the selected ones; the list loads when the page is shown.
    /// </summary>
    public partial class RelaysView : Page
    {
        public RelaysView()
        {
            InitializeComponent();
            var viewModel = new RelaysViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadComponents();
            ComponentList.SelectionChanged += (sender, e) => viewModel.SelectedComponents = ComponentList.SelectedItems.Cast<ComponentRowViewModel>().ToList();
        }
    }
}
