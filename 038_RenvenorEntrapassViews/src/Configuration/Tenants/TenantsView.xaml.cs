using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;

namespace Renvenor.Entrapass.Views.Configuration.Tenants
{
    /// <summary>
    /// The tenant page over TenantsViewModel: the tenant groups, the selected group's tenants and
    /// their commands.
    /// </summary>
    public partial class TenantsView : Page
    {
        public TenantsView()
        {
            InitializeComponent();
            DataContext = new TenantsViewModel();
        }
    }
}
