/*
 * Turns one action scheduler record into display strings for a list row: the component names, the
 * action type, the recurrence type and a remaining/total recurrence counter. Every string is
 * computed once in the constructor from the model and from the lists already loaded in the shared
 * metadata view model, so later changes to either are not reflected. Component ids are resolved
 * against those lists; any id not found is shown as a restricted placeholder and marks the row
 * Restricted. The recurrence counter compares today's date with the start date using a day, week,
 * month or year step depending on the recurrence type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Resources;
using RecurringTypes = Renvenor.Entrapass.SmartService.Client.Business.Models.RecurringType;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler
{
    public class ListItemViewModel
    {
        private readonly ActionSchedulerMetaDataViewModel metaDataViewModel;

        /// <summary>
        /// The metadata lists matching the record's action must already be loaded, because
        /// InitializeComponentText looks each component id up in them during construction.
        /// </summary>
        public ListItemViewModel(ActionSchedulerFieldModel model, ActionSchedulerMetaDataViewModel metaDataViewModel)
        {
            this.Model = model;
            this.metaDataViewModel = metaDataViewModel;
            this.InitializeComponentText();
            this.InitializeRecurringText();
            this.InitializeRecurringCount();
            this.InitializeActionTypeText();
        }

        public ActionSchedulerFieldModel Model { get; }

        public string ComponentText { get; private set; }

        public string ActionTypeText { get; set; }

        public string RecurringCount { get; set; }

        public string RecurringType { get; set; }

        public bool Restricted { get; set; }

        /// <summary>
        /// ExecuteTask gets its own resource text; every other action uses the value of its
        /// key/value mapping, and a null action gives an empty string.
        /// </summary>
        private void InitializeActionTypeText()
        {
            if (this.Model.ScheduleAction == ScheduleAction.ExecuteTask)
            {
                this.ActionTypeText = SR.ExecuteTask;
            }
            else
            {
                this.ActionTypeText =
                    this.Model.ScheduleAction?.ToKeyValue()?.Value ?? string.Empty;
            }
        }

        /// <summary>
        /// Produces "remaining/total", where total is the stored RecurringCount plus one
        /// occurrence; non-recurring or null Recurring gives an empty string.
        /// </summary>
        private void InitializeRecurringCount()
        {
            if (this.Model.Recurring != true)
            {
                this.RecurringCount = string.Empty;
                return;
            }

            // A start date after today means nothing has run yet, so the counter shows full:
            // RecurringCount 4 gives "5/5".
            if (this.Model.StartDate?.Date > DateTime.Now.Date)
            {
                var rc = this.Model.RecurringCount + 1;
                this.RecurringCount = $"{rc}/{rc}";
                return;
            }

            // A null or unlisted recurrence type matches no case and leaves RecurringCount unset.
            switch (this.Model.RecurringType)
            {
                case RecurringTypes.Daily:
                    // Whole calendar days between the start date and today; time of day is dropped
                    // on both sides.
                    var differenceBetweenDates = (DateTime.Now.Date - this.Model.StartDate.GetValueOrDefault().Date).TotalDays;
                    this.SetRecurringCount((int)differenceBetweenDates);
                    break;
                case RecurringTypes.Weekly:
                    // Days divided by 7 and truncated by the int cast, so 13 days counts as 1
                    // elapsed week.
                    differenceBetweenDates = (DateTime.Now.Date - this.Model.StartDate.GetValueOrDefault().Date).TotalDays / 7;
                    this.SetRecurringCount((int)differenceBetweenDates);
                    break;
                case RecurringTypes.Monthly:
                    // Counts calendar months from year and month fields only, ignoring the day:
                    // start in month 11 of the previous year with today in month 2 gives 12 + 2 -
                    // 11 = 3.
                    differenceBetweenDates = ((DateTime.Now.Year - this.Model.StartDate.GetValueOrDefault().Year) * 12) + DateTime.Now.Month - this.Model.StartDate.GetValueOrDefault().Month;
                    this.SetRecurringCount((int)differenceBetweenDates);
                    break;
                case RecurringTypes.Yearly:
                    // Counts calendar years only, so a start late in the previous year already
                    // counts as 1.
                    differenceBetweenDates = DateTime.Now.Year - this.Model.StartDate.GetValueOrDefault().Year;
                    this.SetRecurringCount((int)differenceBetweenDates);
                    break;
            }
        }

        /// <summary>
        /// Example with RecurringCount 4, so atTime 5: 2 elapsed steps give 5 - 2 - 1 = 2, shown
        /// "2/5"; 10 elapsed steps give -6, clamped to "0/5"; 0 steps give "4/5"; a negative count
        /// gives "5/5".
        /// </summary>
        private void SetRecurringCount(int differenceBetweenDates)
        {
            var atTime = this.Model.RecurringCount + 1;
            if (differenceBetweenDates > 0)
            {
                differenceBetweenDates = atTime.GetValueOrDefault() - differenceBetweenDates - 1;
                this.RecurringCount = differenceBetweenDates >= 0
                    ? $"{differenceBetweenDates}/{atTime}"
                    : $"{0}/{atTime}";
            }
            else if (differenceBetweenDates == 0)
            {
                // The same result the positive branch would give for zero elapsed steps: one
                // occurrence is taken as used.
                differenceBetweenDates = atTime.GetValueOrDefault() - 1;
                this.RecurringCount = $"{differenceBetweenDates}/{atTime}";
            }
            else
            {
                this.RecurringCount = $"{atTime}/{atTime}";
            }
        }

        /// <summary>
        /// Non-recurring records show the None text; otherwise the recurrence type maps to a
        /// resource string, with Yearly shown as Annually.
        /// </summary>
        private void InitializeRecurringText()
        {
            if (this.Model.Recurring != true)
            {
                this.RecurringType = SR.None;
                return;
            }

            // A null RecurringType becomes the enum's default value here and is mapped like any
            // other value.
            switch (this.Model.RecurringType.GetValueOrDefault())
            {
                case RecurringTypes.Daily:
                    this.RecurringType = SR.Daily;
                    break;
                case RecurringTypes.Monthly:
                    this.RecurringType = SR.Monthly;
                    break;
                case RecurringTypes.Weekly:
                    this.RecurringType = SR.Weekly;
                    break;
                case RecurringTypes.Yearly:
                    this.RecurringType = SR.Annually;
                    break;
                default:
                    this.RecurringType = SR.Unknown;
                    break;
            }
        }

        private void InitializeComponentText()
        {
            var componentList = new List<string>();
            // Null slots become 0 and are skipped by the id > 0 checks below, so only filled slots
            // produce names.
            var componentIdList = new List<int>
            {
                this.Model.ActionComponent1Id.GetValueOrDefault(),
                this.Model.ActionComponent2Id.GetValueOrDefault(),
                this.Model.ActionComponent3Id.GetValueOrDefault(),
                this.Model.ActionComponent4Id.GetValueOrDefault(),
                this.Model.ActionComponent5Id.GetValueOrDefault(),
                this.Model.ActionComponent6Id.GetValueOrDefault(),
                this.Model.ActionComponent7Id.GetValueOrDefault(),
                this.Model.ActionComponent8Id.GetValueOrDefault()
            };

            // The component kind is derived from the scheduled action; only Door, Relay and
            // MacroMacker have cases, so any other kind, including Elevator, leaves ComponentText
            // empty.
            switch (this.metaDataViewModel.GetActionComponentType(this.Model.ScheduleAction.GetValueOrDefault()))
            {
                case ComponentType.Door:
                    foreach (var id in componentIdList)
                        if (id > 0)
                        {
                            DoorFieldModel door;
                            // Follows the same flag as the component picker, so the id is looked
                            // up in whichever door list is currently active.
                            if (this.metaDataViewModel.RequestToArmGrantedSelected)
                            {
                                door = this.metaDataViewModel.RequestToArmList.FirstOrDefault(q => q.Id == id);
                            }
                            else
                            {
                                door = this.metaDataViewModel.DoorList.FirstOrDefault(q => q.Id == id);
                            }

                            // An id absent from the loaded list is listed as the Restricted text
                            // in its slot position and flags the whole row Restricted; the relay
                            // and macro branches below do the same.
                            if (door == null)
                            {
                                componentList.Add(SR.Restricted);
                                this.Restricted = true;
                            }
                            else
                            {
                                componentList.Add(door.Description);
                            }
                        }
                    break;

                case ComponentType.Relay:
                    foreach (var id in componentIdList)
                        if (id > 0)
                        {
                            var relay = this.metaDataViewModel.RelayList.FirstOrDefault(q => q.Id == id);
                            if (relay == null)
                            {
                                componentList.Add(SR.Restricted);
                                this.Restricted = true;
                            }
                            else
                            {
                                componentList.Add(relay.Description);
                            }
                        }
                    break;

                case ComponentType.MacroMacker:
                    foreach (var id in componentIdList)
                        if (id > 0)
                        {
                            var macroMacker = this.metaDataViewModel.MacroMakerList.FirstOrDefault(q => q.Id == id);
                            if (macroMacker == null)
                            {
                                componentList.Add(SR.Restricted);
                                this.Restricted = true;
                            }
                            else
                            {
                                componentList.Add(macroMacker.Description);
                            }
                        }
                    break;
            }

            // Names keep slot order: slots 1 and 3 filled with slot 3 unknown gives "Front door, "
            // followed by the Restricted text.
            this.ComponentText = string.Join(", ", componentList.ToArray());
        }
    }
}
