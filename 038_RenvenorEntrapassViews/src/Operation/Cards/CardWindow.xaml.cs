using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Cards
{
    /// <summary>
    /// The card window (WindowType.CardActions) over CardWindowViewModel.
    /// </summary>
    public partial class CardWindow : RadWindow
    {
        public CardWindow()
        {
            InitializeComponent();
        }
    }
}
