using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Cards
{
    /// <summary>
    /// The window of WindowType.TenantSelector over TenantSelectorViewModel.
    /// </summary>
    public partial class TenantSelectorWindow : RadWindow
    {
        public TenantSelectorWindow()
        {
            InitializeComponent();
        }
    }
}
