using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Configuration;

namespace Renvenor.Entrapass.Views.Configuration
{
    /// <summary>
    /// The menu page over ConfigurationInfoViewModel: a tile per item the operator's rights allow.
    /// </summary>
    public partial class ConfigurationInfoView : Page
    {
        public ConfigurationInfoView()
        {
            InitializeComponent();
            DataContext = new ConfigurationInfoViewModel();
        }
    }
}
