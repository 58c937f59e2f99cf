using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation.Cards;

namespace Renvenor.Entrapass.Views.Operation.Cards
{
    /// <summary>
    /// The cards page over CardsViewModel: the filtered card list and its commands; the list loads
    /// when the page is shown.
    /// </summary>
    public partial class CardsView : Page
    {
        public CardsView()
        {
            InitializeComponent();
            var viewModel = new CardsViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadCards();
        }
    }
}
