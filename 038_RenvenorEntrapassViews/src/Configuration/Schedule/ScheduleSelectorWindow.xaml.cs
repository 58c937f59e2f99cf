using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Configuration.Schedule
{
    /// <summary>
    /// The schedule window of WindowType.ScheduleSelector over ScheduleSelectorViewModel (set as its
    /// data context by the window service): the site and the chosen schedule.
    /// </summary>
    public partial class ScheduleSelectorWindow : RadWindow
    {
        public ScheduleSelectorWindow()
        {
            InitializeComponent();
        }
    }
}
