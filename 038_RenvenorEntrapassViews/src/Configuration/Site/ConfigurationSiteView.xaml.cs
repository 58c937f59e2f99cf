using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Configuration.Site;

namespace Renvenor.Entrapass.Views.Configuration.Site
{
    /// <summary>
    /// The site configuration page over ConfigurationSiteViewModel: the sites (clusters) without
    /// their connections, the selected one's names and comment, save and cancel.
    /// </summary>
    public partial class ConfigurationSiteView : Page
    {
        public ConfigurationSiteView()
        {
            InitializeComponent();
            var viewModel = new ConfigurationSiteViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadPage();
        }
    }
}
