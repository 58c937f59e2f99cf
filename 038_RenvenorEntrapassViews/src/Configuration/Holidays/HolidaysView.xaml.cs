using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;

namespace Renvenor.Entrapass.Views.Configuration.Holidays
{
    /// <summary>
    /// The holiday list page over HolidaysViewModel: the holidays and their commands.
    /// </summary>
    public partial class HolidaysView : Page
    {
        public HolidaysView()
        {
            InitializeComponent();
            DataContext = new HolidaysViewModel();
        }
    }
}
