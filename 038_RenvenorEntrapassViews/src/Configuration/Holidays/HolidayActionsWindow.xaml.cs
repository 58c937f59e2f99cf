using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Configuration.Holidays
{
    /// <summary>
    /// The holiday window of WindowType.HolidayActions over HolidayActionsWindowViewModel (set as
    /// its data context by the window service).
    /// </summary>
    public partial class HolidayActionsWindow : RadWindow
    {
        public HolidayActionsWindow()
        {
            InitializeComponent();
        }
    }
}
