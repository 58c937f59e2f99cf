/*
 * Full record of a scheduled action. It holds the owner (OperatorId and OperatorName) and the work
 * (ScheduleAction and eight component ids). It also holds the timing (start and end dates, time
 * zone, delay, recurrence) plus names and descriptions. Each property goes through ModelBase's
 * GetProperty and SetProperty.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler
{
    public class ActionSchedulerModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// OperatorId and OperatorName are set separately, and nothing here keeps the name in step
        /// with the id.
        /// </summary>
        public int? OperatorId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public ScheduleAction? ScheduleAction
        {
            get => GetProperty<ScheduleAction?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Slots 1 to 8 mirror ActionComponent1Id to ActionComponent8Id in
        /// ActionSchedulerFieldModel, with the same names and type.
        /// </summary>
        public int? ActionComponent1Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ActionComponent2Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ActionComponent3Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ActionComponent4Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ActionComponent5Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ActionComponent6Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ActionComponent7Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ActionComponent8Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public DateTime? StartDate
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public DateTime? EndDate
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string GroupDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DeleteDate is a string, unlike the DateTime? start and end dates, so no date parsing
        /// happens here.
        /// </summary>
        public string DeleteDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Recurring is plain bool, so it is always true or false; ActionSchedulerFieldModel keeps
        /// Recurring as bool?.
        /// </summary>
        public bool Recurring
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public RecurringType? RecurringType
        {
            get => GetProperty<RecurringType?>();
            set => SetProperty(value);
        }

        public int? RecurringCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// TimeZone is a nullable int, not a TimeZoneInfo, and this model gives the number no
        /// meaning of its own.
        /// </summary>
        public int? TimeZone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DeleteWhenExpired is a plain bool that stands apart from DeleteDate; nothing here sets
        /// one from the other.
        /// </summary>
        public bool DeleteWhenExpired
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string OperatorName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Delay is a nullable TimeSpan, so null is distinct from TimeSpan.Zero, an explicit zero
        /// delay.
        /// </summary>
        public TimeSpan? Delay
        {
            get => GetProperty<TimeSpan?>();
            set => SetProperty(value);
        }
    }
}
