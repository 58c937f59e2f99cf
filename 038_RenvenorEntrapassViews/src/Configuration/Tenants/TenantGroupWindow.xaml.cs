using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Configuration.Tenants
{
    /// <summary>
    /// The tenant group window of WindowType.TenantGroup over TenantGroupWindowViewModel (set as its
    /// data context by the window service).
    /// </summary>
    public partial class TenantGroupWindow : RadWindow
    {
        public TenantGroupWindow()
        {
            InitializeComponent();
        }
    }
}
