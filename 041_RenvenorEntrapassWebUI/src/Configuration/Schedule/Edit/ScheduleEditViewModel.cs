/*
 * Backs the schedule edit screen. It holds the schedule being edited under a parent data root and
 * keeps the add-interval, remove-interval and save flags in step with the interval count, the
 * Extended flag and the AllValid flag. The constructors pick a blank, copied or existing schedule.
 * Setting SelectedInterval, AddInterval and RemoveInterval all end in
 * CheckAddRemoveIntervalEnabled, which can also prompt the user and trim the interval list.
 * SaveAsync renumbers the intervals, then passes the schedule to AddAsync or UpdateAsync depending
 * on whether it already has an Id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Nevron.Nov.UI;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Configuration.Schedule.EditControls;
using Renvenor.Entrapass.Web.UI.Resources;




namespace Renvenor.Entrapass.Web.UI.Configuration.Schedule.Edit
{
    public class ScheduleEditViewModel : ViewModelBase
    {
        // ============================================================================================================
        public DataRootModel Parent
        {
            get => GetProperty<DataRootModel>();
            private set => SetProperty(value);
        }


        public ScheduleModel Schedule
        {
            get => GetProperty<ScheduleModel>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// Setting the selection re-evaluates the button flags, so picking a row can itself bring
        /// up the truncation prompt when an unextended schedule still holds more than four
        /// intervals.
        /// </summary>
        public ScheduleIntervalModel SelectedInterval
        {
            get => GetProperty<ScheduleIntervalModel>();
            set 
            { 
                SetProperty(value); 
                CheckAddRemoveIntervalEnabled();
            }
        }
        public bool RemoveIntervalEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool AddIntervalEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public ENVisibility ExtendedVisibility
        {
            get => GetProperty<ENVisibility>();
            private set => SetProperty(value);
        }

        public List<ScheduleEditTableRowControl> TableRowsList
        {
            get => GetProperty<List<ScheduleEditTableRowControl>>();
            set => SetProperty(value);
        }
        /// <summary>
        /// This property can only be written: the value is stored, and SaveEnabled becomes true
        /// only when the current operator's ScheduleRight includes every flag set in it.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);
                SaveEnabled = ApplicationContext.SmartService.Operator.ScheduleRight.HasFlag(value);
            }
        }
        public bool SaveEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool ScheduleControlEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool ExtendedEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        // ============================================================================================================
        public ScheduleEditViewModel(DataRootModel parent)
        {
            Parent = parent;
            Schedule = CreateNewSchedule(parent.Id);
            AddIntervalEnabled = true;
            RemoveIntervalEnabled = true;
            ScheduleControlEnabled = true;
            ExtendedEnabled = true;
        }

        /// <summary>
        /// With duplicate set, the copy is a new schedule under this parent and can always be
        /// extended. Otherwise the given instance is edited in place, and ExtendedEnabled mirrors
        /// its Extended flag.
        /// </summary>
        public ScheduleEditViewModel(DataRootModel parent, ScheduleModel schedule, bool duplicate = false)
        {
            Parent = parent;
            if(duplicate)
            {
                Schedule = DuplicateSchedule(schedule, parent.Id);
                ExtendedEnabled = true;              
            }
            else
            {
                Schedule = schedule;
                if(Schedule.Extended == true)
                {
                    ExtendedEnabled= true;
                }
                else
                {
                    ExtendedEnabled = false;
                }
            }                   
            // An all-valid schedule locks interval editing and hides the extended option; any
            // other schedule gets its add and remove flags from the interval-count rules.
            if(Schedule?.AllValid == true)
            {
                AddIntervalEnabled = false;
                RemoveIntervalEnabled = false;
                ScheduleControlEnabled= false;
                ExtendedVisibility = ENVisibility.Hidden;            
            }
            else
            {
                CheckAddRemoveIntervalEnabled();
                ScheduleControlEnabled = true;            
                ExtendedVisibility = ENVisibility.Visible;
            }
        }
        // ============================================================================================================
        private async Task<bool> SaveScheduleAsync(CancellationToken cancellationToken = default)
        {
            // An Id of 0 marks a schedule the service has not stored yet, so it is added under the
            // parent's Id; any other Id is updated.
            if (Schedule.Id == 0)
            {
                return await ApplicationContext.ScheduleService.AddAsync(Schedule, Parent.Id, cancellationToken);
            }
            return await ApplicationContext.ScheduleService.UpdateAsync(Schedule, cancellationToken);            
        }
        // ============================================================================================================
        public ScheduleIntervalModel AddInterval()
        {
            var model = new ScheduleIntervalModel();
            Schedule.Intervals.Add(model);
            CheckAddRemoveIntervalEnabled();
            return model;            
        }

        /// <summary>
        /// The last interval is never removed: with one interval or fewer the list is left alone
        /// and only the flags are refreshed.
        /// </summary>
        public void RemoveInterval()
        {
            if (Schedule?.Intervals?.Count > 1)
            {
                Schedule.Intervals.Remove(SelectedInterval);
            }
            CheckAddRemoveIntervalEnabled();
        }

        /// <summary>
        /// Before saving, intervals are renumbered 1..n in list order and all marked Updated, so
        /// gaps left by removals close up; for example, three intervals get IntervalIds 1, 2 and 3.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            var i = 1;
            foreach (var interval in Schedule.Intervals)
            {
                interval.IntervalId = i;
                interval.State = DataComponentState.Updated;
                i++;
            }
            return await SaveScheduleAsync(cancellationToken);
        }

        /// <summary>
        /// Add is capped at four intervals when the schedule is not extended and at twenty when it
        /// is. Remove needs more than one interval and a current selection. AllValid disables both.
        /// </summary>
        public void CheckAddRemoveIntervalEnabled()
        {        
            if (Schedule.Intervals.Count == 4 && Schedule.Extended == false)
                AddIntervalEnabled = false;
            
            else if (Schedule.Intervals.Count >= 20 && Schedule.Extended == true)
                AddIntervalEnabled = false;
            
            else if (Schedule.Intervals.Count > 4 && Schedule.Extended == false)
            {
                var result = ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation (null, SR.Intervals,SR.IntervalsDeleteText,true);
                if (result.WindowResult == ENWindowResult.OK)
                {                    
                    var keptIntervals = new List<ScheduleIntervalModel>();
                    for (int i = 0; i < 4; i++)
                    {
                        keptIntervals.Add(Schedule.Intervals.ElementAt(i));
                    }
                    // The schedule receives a new list object rather than having the old one
                    // trimmed.
                    Schedule.Intervals = keptIntervals;                                       
                    Schedule.Extended = false;                 
                    AddIntervalEnabled = false;
                }
                else
                {
                    Schedule.Extended= true;
                }
            }
            else
                AddIntervalEnabled = true;


            if (Schedule?.Intervals?.Count <= 1)
                RemoveIntervalEnabled = false;
            
            else if (SelectedInterval == null)
                RemoveIntervalEnabled = false;
            
            else
                RemoveIntervalEnabled = true;

            
            // This check runs last, so it overrides whatever the count rules chose.
            if(Schedule.AllValid == true)
            {
                AddIntervalEnabled = false;
                RemoveIntervalEnabled = false;
            }            
        }
        // ============================================================================================================
        private ScheduleModel CreateNewSchedule(int parentId) => new()
        {
            AllValid = false,
            Extended = true,
            Intervals = new List<ScheduleIntervalModel>()
            {

            },
            GatewaySiteId = parentId
        };

        // ============================================================================================================
        private ScheduleModel DuplicateSchedule(ScheduleModel schedule ,int parentId)
        {
            var newSchedule = new ScheduleModel();
            newSchedule.GatewaySiteId = parentId;
            newSchedule.AllValid = false;
            newSchedule.Extended = schedule.Extended;
            newSchedule.Intervals = new List<ScheduleIntervalModel>();
            foreach (var interval in schedule.Intervals)
            {
                var newInterval = new ScheduleIntervalModel();
                newInterval.Id = interval.Id;
                newInterval.IntervalId = interval.IntervalId;
                newInterval.StartTime = interval.StartTime;
                newInterval.EndTime = interval.EndTime;
                newInterval.Monday = interval.Monday;
                newInterval.Tuesday = interval.Tuesday;
                newInterval.Wednesday = interval.Wednesday;
                newInterval.Thursday = interval.Thursday;
                newInterval.Friday = interval.Friday;
                newInterval.Saturday = interval.Saturday;
                newInterval.Sunday = interval.Sunday;
                newInterval.Holiday1 = interval.Holiday1;
                newInterval.Holiday2= interval.Holiday2;
                newInterval.Holiday3 = interval.Holiday3;
                newInterval.Holiday4 = interval.Holiday4;
                newSchedule.Intervals.Add(newInterval);
            }
            return newSchedule;
        }
        // ============================================================================================================
    }
}
