using System.Linq;
using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation.Doors;

namespace Renvenor.Entrapass.Views.Operation.Doors
{
    /// <summary>
    /// The doors page over DoorsViewModel: the doors with their states and the door commands on the
    /// selected ones; the list loads when the page is shown.
    /// </summary>
    public partial class DoorsView : Page
    {
        public DoorsView()
        {
            InitializeComponent();
            var viewModel = new DoorsViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadDoors();
            DoorList.SelectionChanged += (sender, e) => viewModel.SelectedDoors = DoorList.SelectedItems.Cast<DoorViewModel>().ToList();
        }
    }
}
