using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.DockViews;

namespace Renvenor.Entrapass.Views.DockViews
{
    /// <summary>
    /// The dock views page over MiniDockViewViewModel: the dock views saved or opened.
    /// </summary>
    public partial class MiniDockViewsView : Page
    {
        public MiniDockViewsView()
        {
            InitializeComponent();
            DataContext = new MiniDockViewViewModel();
        }
    }
}
