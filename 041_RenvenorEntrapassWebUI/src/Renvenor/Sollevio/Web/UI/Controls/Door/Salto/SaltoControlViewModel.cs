/*
 * Exposes door settings as selection indices and copies each chosen item into
 * DoorViewModel.DoorModel.SaltoDBDoor. SetAsync fills the lookup data first: enum dictionaries for
 * opening mode and antipassback, two description-sorted copies of the door's schedules, then
 * automatic changes, time zones and calendars from the door service. The index setters look items
 * up in those collections, so SetAsync must finish before the view sets any index. Selection
 * values live in the base class's property bag through GetProperty and SetProperty, while the
 * resolved values go into the SaltoDBDoor object that DoorViewModel also holds.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Door.Salto
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
    using Renvenor.Entrapass.Web.Collections.Generic;
    using Renvenor.Entrapass.Web.UI.Helpers;
    using Renvenor.Entrapass.Web.UI.Operation.Door;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class SaltoControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Only the two schedule lists are created here, because SetAsync appends to them; every
        /// other lookup collection stays null until SetAsync assigns it.
        /// </summary>
        public SaltoControlViewModel(DoorViewModel model)
        {
            this.DoorViewModel = model;
            this.UnlockSchedules = new List<ScheduleFieldModel>();
            this.SecondCardSchedules = new List<ScheduleFieldModel>();
        }

        public IOrderedDictionary<OpeningMode, string> OpeningMode { get; set; }

        public List<CalendarsItemListModel> SaltoCalendar { get; set; }

        public IOrderedDictionary<AntiPassBackType, string> Antipassback { get; set; }

        public List<TimezonesListModel> TimeZone { get; set; }

        public List<ScheduleFieldModel> UnlockSchedules { get; set; }

        public List<ScheduleFieldModel> SecondCardSchedules { get; set; }

        public List<AutomaticChangeItemModel> AutomaticChangesList { get; set; }

        public DoorViewModel DoorViewModel { get; set; }

        public int SelectedOpenModeIndex
        {
            get
            {
                return this.GetProperty<int>("SelectedOpenModeIndex");
            }

            set
            {
                this.SetProperty(value, "SelectedOpenModeIndex");
                // The value is a position in OpeningMode, and the door stores that item's enum
                // key, not the position. There is no range check, so OpeningMode must already be
                // filled and the value must fall inside it.
                this.DoorViewModel.DoorModel.SaltoDBDoor.OpeningMode = this.OpeningMode.GetItem(value).Key;
            }
        }

        public int SelectedAutomaticChangesListIndex
        {
            get
            {
                return this.GetProperty<int>("SelectedAutomaticChangesListIndex");
            }

            set
            {
                this.SetProperty(value, "SelectedAutomaticChangesListIndex");
                if (value >= 0)
                {
                    // The ID of the selected AutomaticChangesList item is written as the table ID.
                    // A negative index (no table) leaves the table ID unchanged, as the calendar does.
                    this.DoorViewModel.DoorModel.SaltoDBDoor.AutomaticChangesTableID = this.AutomaticChangesList[value].ID?.ToString();
                }
            }
        }

        public int SelectedTimezoneIndex
        {
            get
            {
                return this.GetProperty<int>("SelectedTimezoneIndex");
            }

            set
            {
                this.SetProperty(value, "SelectedTimezoneIndex");
                // Unlike the calendar and automatic-changes setters, a negative index here clears
                // the door's time zone to null rather than leaving the old value. For example,
                // index 1 stores the SaltoReference of TimeZone[1].
                if (value >= 0)
                {
                    this.DoorViewModel.DoorModel.SaltoDBDoor.ExtWorldTimeZoneID = this.TimeZone[value].SaltoReference;
                }
                else
                {
                    this.DoorViewModel.DoorModel.SaltoDBDoor.ExtWorldTimeZoneID = null;
                }
            }
        }

        public int SelectedCalendarIndex
        {
            get
            {
                return this.GetProperty<int>("SelectedCalendarIndex");
            }

            set
            {
                this.SetProperty(value, "SelectedCalendarIndex");
                if (value >= 0)
                {
                    // The Any() check makes any non-negative index store 0 when no calendars are
                    // loaded. With three calendars, index 2 stores SaltoCalendar[2].ID.
                    this.DoorViewModel.DoorModel.SaltoDBDoor.CalendarID = this.SaltoCalendar.Any() ? this.SaltoCalendar[value].ID : 0;
                }
            }
        }

        /// <summary>
        /// This selected object is kept only in the property bag. The door model changes only
        /// through SelectedUnlockScheduleIndex.
        /// </summary>
        public ScheduleFieldModel SelectedUnlockSchedule
        {
            get
            {
                return this.GetProperty<ScheduleFieldModel>("SelectedUnlockSchedule");
            }

            set
            {
                this.SetProperty(value, "SelectedUnlockSchedule");
            }
        }

        public int SelectedUnlockScheduleIndex
        {
            get
            {
                return this.GetProperty<int>("SelectedUnlockScheduleIndex");
            }

            set
            {
                this.SetProperty(value, "SelectedUnlockScheduleIndex");
                // Both -1 and 0 store 0, and higher indices are shifted down by one. For example,
                // index 3 stores UnlockSchedules[2].Id, which is the third schedule in description
                // order.
                this.DoorViewModel.DoorModel.SaltoDBDoor.UnlockSchedule = (value == -1 || value == 0) ? 0 : this.UnlockSchedules.ElementAt(value - 1).Id;
            }
        }

        public ScheduleFieldModel SelectedSecondCardSchedule
        {
            get
            {
                return this.GetProperty<ScheduleFieldModel>("SelectedSecondCardSchedule");
            }

            set
            {
                this.SetProperty(value, "SelectedSecondCardSchedule");
            }
        }

        public int SelectedSecondCardScheduleIndex
        {
            get
            {
                return this.GetProperty<int>("SelectedSecondCardScheduleIndex");
            }

            set
            {
                this.SetProperty(value, "SelectedSecondCardScheduleIndex");
                // This uses the same offset rule as the unlock schedule. Index 1 stores the Id of
                // the first entry in SecondCardSchedules, and -1 or 0 store 0.
                this.DoorViewModel.DoorModel.SaltoDBDoor.WaitSecondCardSchedule = (value == -1 || value == 0) ? 0 : this.SecondCardSchedules.ElementAt(value - 1).Id;
            }
        }

        public string TimeEntryMask
        {
            get
            {
                return "00:00";
            }
        }

        public string TimeFormat
        {
            get
            {
                // In .NET custom TimeSpan format strings the colon has to be escaped. The
                // backslash does that here, giving minutes and seconds separated by a literal
                // colon.
                return "mm\\:ss";
            }
        }

        public string TimeHintFormat
        {
            get
            {
                return SR.mm_ss;
            }
        }

        /// <summary>
        /// The steps run in sequence. If any awaited call throws or is cancelled, the later
        /// collections keep their previous values, which are null on a first run.
        /// </summary>
        public async Task SetAsync(CancellationToken cancellationToken)
        {
            this.OpeningMode = EnumHelper.ToOrderedDictionary<OpeningMode>();
            this.Antipassback = EnumHelper.ToOrderedDictionary<AntiPassBackType>();

            // When Schedules is null or empty, both schedule lists stay as they were. On a first
            // call that means empty.
            if (this.DoorViewModel.Schedules != null && this.DoorViewModel.Schedules.Any())
            {
                foreach (ScheduleFieldModel schedule in this.DoorViewModel.Schedules)
                {
                    this.UnlockSchedules.Add(schedule);
                    this.SecondCardSchedules.Add(schedule);
                }

                // OrderBy with ToList builds new list instances, so these properties now point to
                // new lists. This sorted order is the order the index setters use when they
                // resolve an Id.
                this.UnlockSchedules = this.UnlockSchedules.OrderBy(schedule => schedule.Description).ToList();
                this.SecondCardSchedules = this.SecondCardSchedules.OrderBy(schedule => schedule.Description).ToList();
            }

            // The numeric arguments are passed to the service exactly as they appear. Only the
            // returned collection is kept, copied into a List so the automatic-changes index
            // setter can index into it.
            var changesListModel = await this.ApplicationContext.DoorService.GetSaltoAutomaticChangesListAsync(3, 0, cancellationToken);
            this.AutomaticChangesList = changesListModel.AutomaticChangesList.ToList();

            var timeZoneModel = await this.ApplicationContext.DoorService.GetSaltoTimeZoneListAsync(6, 0, cancellationToken);
            this.TimeZone = timeZoneModel.TimezonesList.ToList();

            var calendarModel = await this.ApplicationContext.DoorService.GetSaltoCalendarListAsync(9, 0, cancellationToken);
            this.SaltoCalendar = calendarModel.CalendarsItemList.ToList();
        }
    }
}
