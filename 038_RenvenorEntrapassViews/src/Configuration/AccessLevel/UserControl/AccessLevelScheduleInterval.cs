/*
 * Holds one schedule interval as day indexes and times of day, and maps both ends onto one minute
 * timeline across days so position and length come from plain subtraction.
 */
namespace Renvenor.Entrapass.Views.Configuration.AccessLevel.UserControl
{
    public class AccessLevelScheduleInterval
    {
        public int ScheduleIntervalId { get; set; }
        public string TooltipText { get; set; }

        public int StartDayIndex { get; set; }
        public int StartTime { get; set; }
        public int EndDayIndex { get; set; }
        public int EndTime { get; set; }

        public int StartTimelineMinutes
        {
            // A day is 1440 minutes, so StartTime counts minutes after midnight; for example, day
            // 2 at 540 gives 2*1440+540 = 3420.
            get { return StartDayIndex * 1440 + StartTime; }
        }

        public int EndTimelineMinutes
        {
            get
            {
                return EndDayIndex * 1440 + EndTime;
            }
        }

        public int IntervalTotalLengthMinutes
        {
            // An interval that crosses midnight still measures correctly; for example, day 0 at
            // 1320 to day 1 at 120 gives 1560-1320 = 240.
            get { return EndTimelineMinutes - StartTimelineMinutes; }
        }
    }
}
