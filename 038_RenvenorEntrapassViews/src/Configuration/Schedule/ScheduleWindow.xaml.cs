using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Configuration.Schedule
{
    /// <summary>
    /// The schedule window of WindowType.ScheduleDetails over ScheduleWindowViewModel (set as its
    /// data context by the window service): names, intervals and their day presets.
    /// </summary>
    public partial class ScheduleWindow : RadWindow
    {
        public ScheduleWindow()
        {
            InitializeComponent();
        }
    }
}
