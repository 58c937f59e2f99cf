using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Configuration.Tenants
{
    /// <summary>
    /// The tenant window of WindowType.Tenant over TenantWindowViewModel (set as its data context by
    /// the window service).
    /// </summary>
    public partial class TenantWindow : RadWindow
    {
        public TenantWindow()
        {
            InitializeComponent();
        }
    }
}
