/*
 * Derives from SchedulesView without adding members, and its constructor does nothing itself.
 */
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;

namespace Renvenor.Entrapass.Views.Configuration.Schedule
{
    public class SchedulesSystemView : SchedulesView
    {
        public SchedulesSystemView()
        {
        }
    }
}
