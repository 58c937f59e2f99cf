using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation.Maps;

namespace Renvenor.Entrapass.Views.Configuration.Maps
{
    /// <summary>
    /// The configuration's maps page over MapsViewModel: the maps (loaded when the page is shown)
    /// and their add, clone, edit and delete.
    /// </summary>
    public partial class ConfigurationMapsView : Page
    {
        public ConfigurationMapsView()
        {
            InitializeComponent();
            var viewModel = new MapsViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.GetListOfMaps();
        }
    }
}
