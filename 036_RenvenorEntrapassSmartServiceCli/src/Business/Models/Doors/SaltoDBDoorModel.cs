/*
 * Carries a Salto door's lock settings as one ModelBase-backed object: opening mode, open times,
 * audit, calendar, time zone, antipassback, unlock and keypad values, and the id of its
 * automatic-changes table.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// A Salto door's lock settings (the door record's SaltoDBDoor). The open times are seconds on the wire.
    /// </summary>
    public class SaltoDBDoorModel : ModelBase
    {
        /// <summary>
        /// OpeningMode is nullable, so null means no mode was given, which is distinct from any
        /// enum member.
        /// </summary>
        public OpeningMode? OpeningMode { get => GetProperty<OpeningMode?>(); set => SetProperty(value); }

        /// <summary>
        /// Because the wire carries seconds, TotalSeconds is the matching figure: a TimeSpan of one
        /// and a half minutes stands for 90.
        /// </summary>
        public TimeSpan OpenTime { get => GetProperty<TimeSpan>(); set => SetProperty(value); }

        public TimeSpan OpenTimeADA { get => GetProperty<TimeSpan>(); set => SetProperty(value); }

        public int? AuditOnKeys { get => GetProperty<int?>(); set => SetProperty(value); }

        public string ExtWorldTimeZoneID { get => GetProperty<string>(); set => SetProperty(value); }

        public int? CalendarID { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// These settings are int? rather than bool, so null, 0 and any other number stay distinct
        /// states.
        /// </summary>
        public int? AntipassbackEnabled { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? OutwardAntipassback { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// UnlockSchedule and WaitSecondCardSchedule are plain int, so, unlike their neighbours,
        /// they have no null to show an absent value.
        /// </summary>
        public int UnlockSchedule { get => GetProperty<int>(); set => SetProperty(value); }

        public int? UnlockOnAccessGranted { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? UnlockGracePeriod { get => GetProperty<int?>(); set => SetProperty(value); }

        public int WaitSecondCardSchedule { get => GetProperty<int>(); set => SetProperty(value); }

        public string KeypadCode { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// The automatic-changes table id is held as a string, while CalendarID is an int?.
        /// </summary>
        public string AutomaticChangesTableID { get => GetProperty<string>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
