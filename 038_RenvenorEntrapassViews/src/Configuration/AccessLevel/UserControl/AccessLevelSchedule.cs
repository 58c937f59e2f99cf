/*
 * Ties one door's schedule to an access level, pairing their ids and names with the time intervals
 * that schedule covers.
 */
using System.Collections.ObjectModel;

namespace Renvenor.Entrapass.Views.Configuration.AccessLevel.UserControl
{
    public class AccessLevelSchedule
    {
        public AccessLevelSchedule()
        {
            // Intervals starts empty so callers can add to it at once, and views bound to it are
            // told of each change.
            Intervals = new ObservableCollection<AccessLevelScheduleInterval>();
        }
        public int DoorId { get; set; }
        public string DoorName { get; set; }
        public int AccessLevelId { get; set; }
        public int ScheduleId { get; set; }
        public string ScheduleName { get; set; }
        public ObservableCollection<AccessLevelScheduleInterval> Intervals { get; set; }
    }
}
