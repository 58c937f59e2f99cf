using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;

namespace Renvenor.Entrapass.Views.Configuration.Schedule
{
    /// <summary>
    /// The schedule list page over SchedulesViewModel: the gateway sites, their schedules and the
    /// commands.
    /// </summary>
    public partial class SchedulesView : Page
    {
        public SchedulesView()
        {
            InitializeComponent();
            DataContext = new SchedulesViewModel();
        }
    }
}
