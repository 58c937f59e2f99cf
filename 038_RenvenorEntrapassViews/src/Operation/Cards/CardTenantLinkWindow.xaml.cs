using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Cards
{
    /// <summary>
    /// The window of WindowType.CardTenantLinkWindow over LinkTenantWindowViewModel.
    /// </summary>
    public partial class CardTenantLinkWindow : RadWindow
    {
        public CardTenantLinkWindow()
        {
            InitializeComponent();
        }
    }
}
