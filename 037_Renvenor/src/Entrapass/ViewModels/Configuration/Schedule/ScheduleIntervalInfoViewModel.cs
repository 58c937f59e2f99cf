/*
 * Edits the weekday and holiday flags of one schedule interval through four preset commands. The
 * wrapped ScheduleIntervalInfo must be assigned before any command runs, because each command
 * writes straight into it. Each preset sets the same eleven flags: Monday to Sunday and Holiday1
 * to Holiday4. The model stores these flags as strings, so each value is written as
 * bool.ToString(), which gives "True" or "False".
 */
namespace Renvenor.Entrapass.ViewModels.Configuration.Schedule
{
    #region Usings


    using Renvenor.Entrapass.Business.Models;

    #endregion

    /// <summary>
    /// Gives a view access to a single ScheduleIntervalInfo, plus a ReadOnly flag and the preset
    /// commands.
    /// </summary>
    public class ScheduleIntervalInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// The model that the preset commands change. Because the commands use it without a null
        /// check, it must be set before any of them runs.
        /// </summary>
        public ScheduleIntervalInfo ScheduleIntervalInfo
        {
            get { return this.GetValue(() => this.ScheduleIntervalInfo); }
            set { this.SetValue(() => this.ScheduleIntervalInfo, value); }
        }

        /// <summary>
        /// Defaults to false through the fallback factory when it has never been set. The commands
        /// in this class do not read it.
        /// </summary>
        public bool ReadOnly
        {
            get { return this.GetValue(() => this.ReadOnly, () => false); }
            set { this.SetValue(() => this.ReadOnly, value); }
        }

        public System.Windows.Input.ICommand SetCurrentIntervalDaysClear
        {
            get
            {
                // Sets all eleven flags to "False", leaving the interval with no active day and no
                // active holiday.
                return this.CommandProvider.Get("SetCurrentIntervalDaysClear", () =>
                {
                    this.ScheduleIntervalInfo.Monday = false.ToString();
                    this.ScheduleIntervalInfo.Tuesday = false.ToString();
                    this.ScheduleIntervalInfo.Wednesday = false.ToString();
                    this.ScheduleIntervalInfo.Thursday = false.ToString();
                    this.ScheduleIntervalInfo.Friday = false.ToString();
                    this.ScheduleIntervalInfo.Saturday = false.ToString();
                    this.ScheduleIntervalInfo.Sunday = false.ToString();
                    this.ScheduleIntervalInfo.Holiday1 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday2 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday3 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday4 = false.ToString();
                });
            }
        }

        public System.Windows.Input.ICommand SetCurrentIntervalDaysWeekdays
        {
            get
            {
                // Sets Monday to Friday to "True" and sets Saturday, Sunday and all four holidays
                // to "False". For example, an interval that had only Sunday and Holiday2 set ends
                // with exactly five days set.
                return this.CommandProvider.Get("SetCurrentIntervalDaysWeekdays", () =>
                {
                    this.ScheduleIntervalInfo.Monday = true.ToString();
                    this.ScheduleIntervalInfo.Tuesday = true.ToString();
                    this.ScheduleIntervalInfo.Wednesday = true.ToString();
                    this.ScheduleIntervalInfo.Thursday = true.ToString();
                    this.ScheduleIntervalInfo.Friday = true.ToString();
                    this.ScheduleIntervalInfo.Saturday = false.ToString();
                    this.ScheduleIntervalInfo.Sunday = false.ToString();
                    this.ScheduleIntervalInfo.Holiday1 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday2 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday3 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday4 = false.ToString();
                });
            }
        }
        public System.Windows.Input.ICommand SetCurrentIntervalDaysAllWithoutHolidays
        {
            get
            {
                // Sets all seven weekdays to "True". It writes "False" to the four holiday flags
                // rather than leaving them as they were.
                return this.CommandProvider.Get("SetCurrentIntervalDaysAllWithoutHolidays", () =>
                {
                    this.ScheduleIntervalInfo.Monday = true.ToString();
                    this.ScheduleIntervalInfo.Tuesday = true.ToString();
                    this.ScheduleIntervalInfo.Wednesday = true.ToString();
                    this.ScheduleIntervalInfo.Thursday = true.ToString();
                    this.ScheduleIntervalInfo.Friday = true.ToString();
                    this.ScheduleIntervalInfo.Saturday = true.ToString();
                    this.ScheduleIntervalInfo.Sunday = true.ToString();
                    this.ScheduleIntervalInfo.Holiday1 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday2 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday3 = false.ToString();
                    this.ScheduleIntervalInfo.Holiday4 = false.ToString();
                });
            }
        }

        public System.Windows.Input.ICommand SetCurrentIntervalDaysAll
        {
            get
            {
                // Sets all eleven flags, holidays included, to "True".
                return this.CommandProvider.Get("SetCurrentIntervalDaysAll", () =>
                {
                    this.ScheduleIntervalInfo.Monday = true.ToString();
                    this.ScheduleIntervalInfo.Tuesday = true.ToString();
                    this.ScheduleIntervalInfo.Wednesday = true.ToString();
                    this.ScheduleIntervalInfo.Thursday = true.ToString();
                    this.ScheduleIntervalInfo.Friday = true.ToString();
                    this.ScheduleIntervalInfo.Saturday = true.ToString();
                    this.ScheduleIntervalInfo.Sunday = true.ToString();
                    this.ScheduleIntervalInfo.Holiday1 = true.ToString();
                    this.ScheduleIntervalInfo.Holiday2 = true.ToString();
                    this.ScheduleIntervalInfo.Holiday3 = true.ToString();
                    this.ScheduleIntervalInfo.Holiday4 = true.ToString();
                });
            }
        }
    }
}
