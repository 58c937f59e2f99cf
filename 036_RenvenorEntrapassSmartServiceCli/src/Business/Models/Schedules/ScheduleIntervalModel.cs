/*
 * Stores one schedule interval: a start and end TimeSpan, seven weekday flags, four holiday flags,
 * two ids and a state. ScheduleModel holds a list of these intervals, and each value passes
 * through GetProperty and SetProperty on ModelBase.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules
{
    /// <summary>
    /// The ScheduleInterval members, filled by name from the ScheduleIntervalDto.
    /// </summary>
    public class ScheduleIntervalModel : ModelBase
    {
        /// <summary>
        /// IntervalId and Id are separate properties; setting one never changes the other.
        /// </summary>
        public int IntervalId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The class sets no relation between StartTime and EndTime, so an end earlier than the
        /// start is stored as given. A TimeSpan may also be negative or longer than 24 hours.
        /// </summary>
        public TimeSpan StartTime
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        public TimeSpan EndTime
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Each day flag is independent, so an interval can cover any mix of days. For example,
        /// Monday and Friday can be true while the other five are false.
        /// </summary>
        public bool Sunday
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Monday
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Tuesday
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Wednesday
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Thursday
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Friday
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Saturday
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Holiday1 to Holiday4 are numbered slots, set independently of the weekday flags and of
        /// each other.
        /// </summary>
        public bool Holiday1
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Holiday2
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Holiday3
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool Holiday4
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Uses DataComponentState, not the StateType used by the relay and site models.
        /// </summary>
        public DataComponentState State
        {
            get => GetProperty<DataComponentState>();
            set => SetProperty(value);
        }
    }
}
