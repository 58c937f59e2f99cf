using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.DockViews;

namespace Renvenor.Entrapass.Views.DockViews
{
    /// <summary>
    /// A dock view's page over DockViewViewModel (the dock view the navigation brings): its name and
    /// docked windows.
    /// </summary>
    public partial class DockViewView : Page
    {
        public DockViewView()
        {
            InitializeComponent();
            DataContext = new DockViewViewModel();
        }
    }
}
