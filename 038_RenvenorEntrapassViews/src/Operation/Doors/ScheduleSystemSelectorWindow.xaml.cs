using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Doors
{
    /// <summary>
    /// The unlock schedule window of WindowType.ScheduleSystemSelector over
    /// ScheduleSystemSelectorViewModel (set as its data context by the window service): the
    /// schedules offered, the door's selected.
    /// </summary>
    public partial class ScheduleSystemSelectorWindow : RadWindow
    {
        public ScheduleSystemSelectorWindow()
        {
            InitializeComponent();
        }
    }
}
