using System.Linq;
using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation;
using Renvenor.Entrapass.ViewModels.Operation.Inputs;

namespace Renvenor.Entrapass.Views.Operation.Inputs
{
    /// <summary>
    /// The inputs page over InputsViewModel: the inputs with their states; the temporary command bypasses
    /// the selected ones; the list loads when the page is shown.
    /// </summary>
    public partial class InputsView : Page
    {
        public InputsView()
        {
            InitializeComponent();
            var viewModel = new InputsViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadComponents();
            ComponentList.SelectionChanged += (sender, e) => viewModel.SelectedComponents = ComponentList.SelectedItems.Cast<ComponentRowViewModel>().ToList();
        }
    }
}
