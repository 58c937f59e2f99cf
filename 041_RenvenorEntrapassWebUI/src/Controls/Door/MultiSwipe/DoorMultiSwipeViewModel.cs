/*
 * Connects a door's double-swipe and triple-swipe settings in list controls to the door record at
 * DoorViewModel.DoorModel. SetAsync loads schedules from DoorViewModel and relays from the relay
 * service, then builds the two action lists from their enums. It then assigns each selection
 * index, and each assignment runs a setter that writes the chosen schedule, relay or action id
 * back into DoorModel. The action setters also set the delay, relay and relock enable flags on
 * DoorViewModel and reset or clear dependent DoorModel values, so choosing an action can change
 * fields the user never touched. An index of -1 means nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Operation.Door;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe
{
    public class DoorMultiSwipeViewModel : ViewModelBase
    {
        /// <summary>
        /// Stores the door view model and creates empty schedule and relay lists; the two action
        /// dictionaries stay unset until SetAsync builds them, and the action index setters read
        /// them.
        /// </summary>
        public DoorMultiSwipeViewModel(DoorViewModel model)
        {
            DoorViewModel = model;
            Relays = new List<RelayFieldModel>();
            Schedules = new List<ScheduleFieldModel>();
        }
        
        public DoorViewModel DoorViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// SetAsync replaces this list with a sorted copy, so a reference taken before SetAsync
        /// runs no longer matches the displayed order.
        /// </summary>
        public List<ScheduleFieldModel> Schedules
        {
            get;
            set;
        }

        public IList<RelayFieldModel> Relays
        {
            get;
            set;
        }

        /// <summary>
        /// Maps each action to its display text; the action index properties hold positions in this
        /// ordered dictionary, not enum values.
        /// </summary>
        public IOrderedDictionary<DoubleSwipeAction, string> DoubleSwipeActions
        {
            get;
            set;
        }

        public IOrderedDictionary<TripleSwipeAction, string> TripleSwipeActions
        {
            get;
            set;
        }

        public DoubleSwipeAction SelectedDoubleSwipeAction
        {
            get;
            set;
        }

        public TripleSwipeAction SelectedTripleSwipeAction
        {
            get;
            set;
        }

        public InputFieldModel SelectedInput
        {
            get { return GetProperty<InputFieldModel>(nameof(SelectedInput)); }
            set { SetProperty(value, nameof(SelectedInput)); }
        }

        public ScheduleFieldModel SelectedSchedule
        {
            get { return GetProperty<ScheduleFieldModel>(nameof(SelectedSchedule)); }
            set { SetProperty(value, nameof(SelectedSchedule)); }
        }

        public RelayFieldModel SelectedDoubleSwipeActionRelay
        {
            get { return GetProperty<RelayFieldModel>(nameof(SelectedDoubleSwipeActionRelay)); }
            set { SetProperty(value, nameof(SelectedDoubleSwipeActionRelay)); }
        }

        public RelayFieldModel SelectedTripleSwipeActionRelay
        {
            get { return GetProperty<RelayFieldModel>(nameof(SelectedTripleSwipeActionRelay)); }
            set { SetProperty(value, nameof(SelectedTripleSwipeActionRelay)); }
        }

        public int DoubleSwipeActionSelectedIndex
        {
            get { return GetProperty<int>(nameof(DoubleSwipeActionSelectedIndex)); }
            set
            {
                SetProperty(value, nameof(DoubleSwipeActionSelectedIndex));
                // Turns the list position into the action stored on the door, so the position must
                // be valid for DoubleSwipeActions.
                DoorViewModel.DoorModel.DoubleSwipeAction = DoubleSwipeActions.GetItem(value).Key;
                // Each flag reads IsDoubleSwipeActionEnabled at the moment of this assignment and
                // is false whenever it is false; this setter does not recompute the flags if that
                // value changes later.
                DoorViewModel.IsDoubleSwipeDelayEnabled = DoorViewModel.IsDoubleSwipeActionEnabled &&
                                                          (DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.Disabled ||
                                                           DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.PostponeAccessDenial ||
                                                           DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.EnablePinEntry);
                DoorViewModel.IsDoubleSwipeRelayEnabled = DoorViewModel.IsDoubleSwipeActionEnabled &&
                                                          (DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.Disabled ||
                                                           DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.TriggerRelay ||
                                                           DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.EnablePinEntry ||
                                                           DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.BypassAntipassback ||
                                                           DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                           DoubleSwipeAction.BypassAntipassbackTBD);
                // Relock accepts the same actions as the relay flag above, plus ShuntUnlock.
                DoorViewModel.IsDoubleSwipeRelockEnabled = DoorViewModel.IsDoubleSwipeActionEnabled &&
                                                (DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                 DoubleSwipeAction.Disabled ||
                                                 DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                 DoubleSwipeAction.ShuntUnlock ||
                                                 DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                 DoubleSwipeAction.TriggerRelay ||
                                                 DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                 DoubleSwipeAction.EnablePinEntry ||
                                                 DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                 DoubleSwipeAction.BypassAntipassback ||
                                                 DoorViewModel.DoorModel.DoubleSwipeAction ==
                                                 DoubleSwipeAction.BypassAntipassbackTBD);
                // Resets the delay to 10 seconds whenever the relay flag is off and the action is
                // not one of the four listed. For example, ShuntUnlock leaves the relay flag off,
                // so it gets 10 seconds; with double swipe disabled, TriggerRelay also gets 10
                // seconds, because the relay flag is then false.
                if (!DoorViewModel.IsDoubleSwipeRelayEnabled && DoorViewModel.DoorModel.DoubleSwipeAction!=DoubleSwipeAction.LockoutPin &&
                    DoorViewModel.DoorModel.DoubleSwipeAction != DoubleSwipeAction.Passage && DoorViewModel.DoorModel.DoubleSwipeAction!=DoubleSwipeAction.DisableDelayedOpening &&
                    DoorViewModel.DoorModel.DoubleSwipeAction!=DoubleSwipeAction.PostponeAccessDenial
                    )
                {
                    DoorViewModel.DoorModel.DoubleSwipeActionTempoDelay = new TimeSpan(0, 0, 10);
                }
                // For these five actions, the relay reference is set to 0 and AlarmOnDotlDelay is
                // cleared; the triple-swipe setter clears the same AlarmOnDotlDelay, so either
                // setter can null it.
                if (DoorViewModel.DoorModel.DoubleSwipeAction == DoubleSwipeAction.LockoutPin ||
                    DoorViewModel.DoorModel.DoubleSwipeAction == DoubleSwipeAction.Passage ||
                    DoorViewModel.DoorModel.DoubleSwipeAction == DoubleSwipeAction.DisableDelayedOpening ||
                    DoorViewModel.DoorModel.DoubleSwipeAction == DoubleSwipeAction.PostponeAccessDenial ||
                    DoorViewModel.DoorModel.DoubleSwipeAction == DoubleSwipeAction.ShuntUnlock)
                {
                    DoorViewModel.DoorModel.AlarmOnDotlDelay = null;
                    DoorViewModel.DoorModel.FkDoubleSwipeActionRelay = 0;
                }
            }
        }

        public int TripleSwipeActionSelectedIndex
        {
            get { return GetProperty<int>(nameof(TripleSwipeActionSelectedIndex)); }
            set
            {
                SetProperty(value, nameof(TripleSwipeActionSelectedIndex));
                // Mirrors the double-swipe setter step for step with the triple-swipe enum, flags
                // and relay reference; AlarmOnDotlDelay is the only DoorModel field both setters
                // write.
                DoorViewModel.DoorModel.TripleSwipeAction = TripleSwipeActions.GetItem(value).Key;
                DoorViewModel.IsTripleSwipeDelayEnabled = DoorViewModel.IsTripleSwipeActionEnabled &&
                                                          (DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.Disabled ||
                                                           DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.PostponeAccessDenial ||
                                                           DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.EnablePinEntry);
                DoorViewModel.IsTripleSwipeRelayEnabled = DoorViewModel.IsTripleSwipeActionEnabled &&
                                                          (DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.Disabled ||
                                                           DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.TriggerRelay ||
                                                           DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.EnablePinEntry ||
                                                           DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.BypassAntipassback ||
                                                           DoorViewModel.DoorModel.TripleSwipeAction ==
                                                           TripleSwipeAction.BypassAntipassbackTBD);
                DoorViewModel.IsTripleSwipeRelockEnabled = 
                                                DoorViewModel.IsTripleSwipeActionEnabled &&
                                                (DoorViewModel.DoorModel.TripleSwipeAction ==
                                                 TripleSwipeAction.Disabled ||
                                                 DoorViewModel.DoorModel.TripleSwipeAction ==
                                                 TripleSwipeAction.ShuntUnlock ||
                                                 DoorViewModel.DoorModel.TripleSwipeAction ==
                                                 TripleSwipeAction.TriggerRelay ||
                                                 DoorViewModel.DoorModel.TripleSwipeAction ==
                                                 TripleSwipeAction.EnablePinEntry ||
                                                 DoorViewModel.DoorModel.TripleSwipeAction ==
                                                 TripleSwipeAction.BypassAntipassback ||
                                                 DoorViewModel.DoorModel.TripleSwipeAction ==
                                                 TripleSwipeAction.BypassAntipassbackTBD);
                // Like the double-swipe setter, this test uses the relay flag, so the two setters
                // reset the 10 second delay for the same set of
                // actions.
                if (!DoorViewModel.IsTripleSwipeRelayEnabled && DoorViewModel.DoorModel.TripleSwipeAction!=TripleSwipeAction.LockoutPin &&
                    DoorViewModel.DoorModel.TripleSwipeAction != TripleSwipeAction.Passage && DoorViewModel.DoorModel.TripleSwipeAction!=TripleSwipeAction.DisableDelayedOpening &&
                    DoorViewModel.DoorModel.TripleSwipeAction != TripleSwipeAction.PostponeAccessDenial)
                {
                    DoorViewModel.DoorModel.TripleSwipeActionTempoDelay = new TimeSpan(0, 0, 10);
                }
                if (DoorViewModel.DoorModel.TripleSwipeAction == TripleSwipeAction.LockoutPin ||
                    DoorViewModel.DoorModel.TripleSwipeAction == TripleSwipeAction.Passage ||
                    DoorViewModel.DoorModel.TripleSwipeAction == TripleSwipeAction.DisableDelayedOpening ||
                    DoorViewModel.DoorModel.TripleSwipeAction == TripleSwipeAction.PostponeAccessDenial ||
                    DoorViewModel.DoorModel.TripleSwipeAction == TripleSwipeAction.ShuntUnlock)
                {
                    // This is the same AlarmOnDotlDelay the double-swipe setter clears, so a
                    // triple-swipe choice can erase a value that belongs to the double-swipe
                    // settings.
                    DoorViewModel.DoorModel.AlarmOnDotlDelay = null;
                    DoorViewModel.DoorModel.FkTripleSwipeActionRelay = 0;
                }
            }

        }

        public int SelectedScheduleIndex
        {
            // Reads -1 until it is first assigned, which means no schedule.
            get { return GetProperty(-1, nameof(SelectedScheduleIndex)); }
            set
            {
                SetProperty(value, nameof(SelectedScheduleIndex));

                // A non-negative value must be below Schedules.Count, or ElementAt throws.
                if (value >= 0)
                {
                    DoorViewModel.DoorModel.FkDoubleTripleSwipeSchedule = Schedules.ElementAt(value).Id;
                }
                else
                {
                    // A negative index keeps the -1 sentinel and turns any other stored id into 0.
                    // For example, null or -1 become -1, while an id of 7 becomes 0.
                    DoorViewModel.DoorModel.FkDoubleTripleSwipeSchedule = DoorViewModel.DoorModel.FkDoubleTripleSwipeSchedule.GetValueOrDefault(-1) == -1 ? -1 : 0;
                }
            }
        }

        public int SelectedDoubleSwipeActionRelayIndex
        {
            get { return GetProperty(-1, nameof(SelectedDoubleSwipeActionRelayIndex)); }
            set
            {
                SetProperty(value, nameof(SelectedDoubleSwipeActionRelayIndex));

                if (value >= 0)
                {
                    // The value counts into Relays as SetAsync filled it, so it only has meaning
                    // after the relays are loaded.
                    DoorViewModel.DoorModel.FkDoubleSwipeActionRelay = Relays[value].Id;
                }
                else
                {
                    // Uses the same negative-index rule as the schedule: a stored relay id of 5
                    // becomes 0, and null stays -1.
                    DoorViewModel.DoorModel.FkDoubleSwipeActionRelay = DoorViewModel.DoorModel.FkDoubleSwipeActionRelay.GetValueOrDefault(-1) == -1 ? -1 : 0;
                }
            }
        }

        public int SelectedTripleSwipeActionRelayIndex
        {
            get { return GetProperty(-1, nameof(SelectedTripleSwipeActionRelayIndex)); }
            set
            {
                SetProperty(value, nameof(SelectedTripleSwipeActionRelayIndex));

                if (value >= 0)
                {
                    DoorViewModel.DoorModel.FkTripleSwipeActionRelay = Relays[value].Id;
                }
                else
                {
                    DoorViewModel.DoorModel.FkTripleSwipeActionRelay = DoorViewModel.DoorModel.FkTripleSwipeActionRelay.GetValueOrDefault(-1) == -1 ? -1 : 0;
                }
            }
        }

        /// <summary>
        /// Appends to Schedules and Relays without clearing them first, so calling it twice would
        /// list every entry twice. The token is passed only to the relay request.
        /// </summary>
        public async Task SetAsync(CancellationToken cancellationToken)
        {
            var schedules = DoorViewModel.Schedules;
            // With no schedules, the schedule index is never assigned, so DoorModel's schedule
            // reference keeps its value.
            if (schedules != null && schedules.Any())
            {
                foreach (var schedule in schedules)
                {
                    Schedules.Add(schedule);
                }
                // The list is sorted before the index is computed, so the stored index matches the
                // order the list displays.
                Schedules = Schedules.OrderBy(schedule => schedule.Description).ToList();
                // A null schedule reference is looked up as id 0.
                SelectedSchedule = Schedules.Find(bc => bc.Id == DoorViewModel.DoorModel.FkDoubleTripleSwipeSchedule.GetValueOrDefault());
                // This assignment runs the index setter, which writes the matching id back, or
                // applies the -1/0 rule when no schedule matched.
                SelectedScheduleIndex = SelectedSchedule != null ? Schedules.IndexOf(SelectedSchedule) : -1;
            }

            // A null EnableMultiSwipe counts as disabled.
            DoorViewModel.IsMultiSwipeEnabled = DoorViewModel.DoorModel.EnableMultiSwipe.GetValueOrDefault();

            DoubleSwipeActions = EnumHelper.ToOrderedDictionary<DoubleSwipeAction>();
            // Assigning the index runs the action setter, so loading a door can rewrite DoorModel.
            // For example, a stored ShuntUnlock resets the tempo delay to 10 seconds and the relay
            // reference to 0. This happens before the relays load, so the relay lookups below see
            // the updated references.
            DoubleSwipeActionSelectedIndex = DoubleSwipeActions.IndexOf(DoorViewModel.DoorModel.DoubleSwipeAction);
            TripleSwipeActions = EnumHelper.ToOrderedDictionary<TripleSwipeAction>();
            TripleSwipeActionSelectedIndex = TripleSwipeActions.IndexOf(DoorViewModel.DoorModel.TripleSwipeAction);

            var relays = await ApplicationContext.RelayService.GetListOwnerAsync(DoorViewModel.DoorFieldModel.ControllerId, false,
                RelayExtraFieldType.None, true, cancellationToken);

            // If no relays come back, neither relay index is assigned, and both relay references
            // in DoorModel stay as they are.
            if (relays != null && relays.Any())
            {
                foreach (var relay in relays)
                {
                    Relays.Add(relay);
                }

                // A null reference is looked up as -1; when nothing matches, IndexOf(null) returns
                // -1 and the setter takes its negative branch.
                SelectedDoubleSwipeActionRelay = Relays.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkDoubleSwipeActionRelay.GetValueOrDefault(-1));
                SelectedDoubleSwipeActionRelayIndex = Relays.IndexOf(SelectedDoubleSwipeActionRelay);

                SelectedTripleSwipeActionRelay = Relays.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkTripleSwipeActionRelay.GetValueOrDefault(-1));
                SelectedTripleSwipeActionRelayIndex = Relays.IndexOf(SelectedTripleSwipeActionRelay);
            }
        }
    }
}
