/*
 * Backs the detail editor for one action scheduler entry by holding an ActionSchedulerModel and
 * keeping it in step with bindable properties, many of whose setters write straight into that
 * model. LoadAsync either creates a new model or fetches one through the application's
 * ActionSchedulerService, fills in defaults, and then drives the selection setters. The
 * ScheduleActionSelectedIndex setter calls SetSchedulerSectionState to show or hide the end-date,
 * delay and time-zone boxes for the chosen action. Up to eight target components are tracked
 * twice: as an eight-slot id list copied into ActionComponent1Id through ActionComponent8Id, and
 * as a list of display entries resolved against the metadata view model's door, relay and macro
 * lists. SaveAsync normalizes the dates and then adds or updates the model, so
 * ActionSchedulerModel must be assigned before any setter that writes into it runs.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.DetailView
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.Collections.Generic;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;
    using static Renvenor.Entrapass.Web.UI.ApplicationContext;
    using Renvenor.Entrapass.Web.UI.Resources;
    using Renvenor.Entrapass.Web.UI.Shared;

    /// <summary>
    /// Setters that write into ActionSchedulerModel expect it to be assigned already; LoadAsync
    /// assigns it before touching any of them.
    /// </summary>
    public class ActionSchedulerDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared lookup source: ScheduleActionDictionary and RecurringTypeDictionary map combo-box
        /// indexes to enum keys, and DoorList, RelayList, RequestToArmList and MacroMakerList
        /// resolve component ids to descriptions.
        /// </summary>
        private ActionSchedulerMetaDataViewModel metaDataViewModel;
        /// <summary>
        /// One second; LoadAsync uses it both as the threshold on the end date's time of day and as
        /// the fallback Delay.
        /// </summary>
        private System.TimeSpan defaultDelayTime = new System.TimeSpan(0, 0, 1);

        /// <summary>
        /// An id of 0 makes LoadAsync create a new entry instead of fetching one; nothing is loaded
        /// until LoadAsync is called.
        /// </summary>
        public ActionSchedulerDetailViewModel(int selectedActionSchedulerId, ActionSchedulerMetaDataViewModel metaDataViewModel)
        {
            this.metaDataViewModel = metaDataViewModel;
            this.SelectedActionSchedulerId = selectedActionSchedulerId;
        }

        public ENVisibility EndDatePairBoxVisibility
        {
            get => this.GetProperty<ENVisibility>();

            set
            {
                this.SetProperty(value);
                // Showing the end-date box copies the view's EndDate into the model, so each time
                // SetSchedulerSectionState shows it for a two-date action the model gets the end
                // date the user sees; collapsing it leaves the model's EndDate untouched.
                if (value == ENVisibility.Visible)
                {
                    this.ActionSchedulerModel.EndDate = this.EndDate;
                }
            }
        }

        public ENVisibility MaskTextPairBoxVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public ENVisibility ComponentCountErrorVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public ActionSchedulerModel ActionSchedulerModel
        {
            get => this.GetProperty<ActionSchedulerModel>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Eight slots, one per model field ActionComponent1Id to ActionComponent8Id, where 0 marks
        /// an empty slot; SetActionComponentId needs at least eight entries here.
        /// </summary>
        public IList<int> ActionComponentIds
        {
            get => this.GetProperty<IList<int>>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Display entries for the non-empty slots; it can be shorter than eight, and after
        /// RemoveComponent its positions no longer match slot positions.
        /// </summary>
        public IList<ActionSchedulerComponentModel> SelectedComponentList
        {
            get => this.GetProperty<IList<ActionSchedulerComponentModel>>();
            set => this.SetProperty(value);
        }

        public ComponentType? DeviceComponentType
        {
            get => this.GetProperty<ComponentType?>();
            set => this.SetProperty(value);
        }

        public int SelectedActionSchedulerId
        {
            get => this.GetProperty<int>();
            set => this.SetProperty(value);
        }

        public int ScheduleActionSelectedIndex
        {
            get => this.GetProperty<int>();
            set
            {
                this.SetProperty(value);

                // Index into ScheduleActionDictionary, with -1 clearing the action; every
                // assignment re-runs SetSchedulerSectionState so the visible boxes match the
                // action.
                if (value > -1)
                {
                    this.ActionSchedulerModel.ScheduleAction = this.metaDataViewModel.ScheduleActionDictionary.GetItem(value).Key;
                }
                else
                {
                    this.ActionSchedulerModel.ScheduleAction = null;
                }

                this.SetSchedulerSectionState();
            }
        }

        public int RecurringTypeSelectedIndex
        {
            get => this.GetProperty<int>();
            set
            {
                this.SetProperty(value);

                // Any index from 0 upward selects a recurrence type and turns recurrence on with
                // the counter enabled; a negative index, as LoadAsync uses for non-recurring
                // entries, clears the type and turns recurrence off.
                if (value >= 0)
                {
                    this.ActionSchedulerModel.RecurringType = this.metaDataViewModel.RecurringTypeDictionary.GetItem(value).Key;
                    this.EnableCounter = true;
                    this.ActionSchedulerModel.Recurring = true;
                }
                else
                {
                    this.ActionSchedulerModel.RecurringType = null;
                    this.ActionSchedulerModel.Recurring = false;
                    this.EnableCounter = false;
                }
            }
        }

        public int TagComboBoxSelectedIndex
        {
            get => this.GetProperty<int>();
            set => this.SetProperty(value);
        }

        public NComboBoxItem TimezoneSeletedItem
        {
            get => this.GetProperty<NComboBoxItem>();
            set
            {
                this.SetProperty(value);
                // Tag must hold a boxed int, since the unboxing cast throws InvalidCastException
                // otherwise; a null item and a tag of 0 both store no time zone, while a tag of 5
                // stores 5.
                if (value == null || (int)value.Tag == 0)
                {
                    this.ActionSchedulerModel.TimeZone = default(int?);
                }
                else
                {
                    this.ActionSchedulerModel.TimeZone = (int)value.Tag;
                }
            }
        }

        public ENVisibility TimeZonePairBoxVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public string PrimaryName
        {
            get => this.GetProperty<string>();
            set
            {
                this.SetProperty(value);

                // Mirrored into the model so SaveAsync sends the edited name.
                this.ActionSchedulerModel.PrimaryName = value;
            }
        }

        public string RecurringCount
        {
            // Read from the model rather than from the stored property, so the field shows
            // whatever count the model currently holds; the setter stores the parsed value back
            // into the model.
            get => this.ActionSchedulerModel.RecurringCount.ToStringInvariant();
            set
            {
                this.SetProperty(value);
                this.ActionSchedulerModel.RecurringCount = value.ToNullableInt32();
            }
        }

        public System.DateTime? EndDate
        {
            get => this.GetProperty<System.DateTime?>();
            set => this.SetProperty(value);
        }

        public bool EnableCounter
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool EnableRecurrenceSection
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                // Disabling the section always disables the counter; enabling it re-enables the
                // counter only when RecurringTypeSelectedIndex is above 0, so at index 0 the
                // counter keeps its current state.
                if (value == false)
                {
                    this.EnableCounter = false;
                }
                else if (this.RecurringTypeSelectedIndex > 0)
                {
                    this.EnableCounter = true;
                }
            }
        }

        public string MaskTextBoxLabelText { get => this.GetProperty<string>(); set => this.SetProperty(value); }

        public string EndDateTimeText { get => this.GetProperty<string>(); set => this.SetProperty(value); }

        public string StartDateTimeText { get => this.GetProperty<string>(); set => this.SetProperty(value); }

        public string AddButtonText { get => this.GetProperty<string>(); set => this.SetProperty(value); }

        /// <summary>
        /// The label reflects how full the eight slots are: no selection gives Add, exactly 8 gives
        /// Edit, and any other count, such as 3, gives AddEdit.
        /// </summary>
        public void SetAddButtonText()
        {
            var componentList = this.SelectedComponentList;
            if (!componentList.Any())
            {
                this.AddButtonText = SR.Add;
            }
            else if (componentList.Count != 8)
            {
                this.AddButtonText = SR.AddEdit;
            }
            else
            {
                this.AddButtonText = SR.Edit;
            }
        }

        /// <summary>
        /// Clears both forms of the selection and writes eight zeros into the model's component
        /// ids; the eight entries are needed because SetActionComponentId reads indexes 0 through
        /// 7.
        /// </summary>
        public void ResetComponentList()
        {
            this.SelectedComponentList = new List<ActionSchedulerComponentModel>();
            this.ActionComponentIds = new List<int>();
            for (int i = 0; i < 8; i++)
            {
                this.ActionComponentIds.Add(0);
            }

            this.SetActionComponentId();
        }

        public void RemoveComponent(ActionSchedulerComponentModel componentModel)
        {
            // List.Remove matches by Equals, and then only the first slot holding the same Id is
            // zeroed; slots are not shifted, so removing 7 from [5, 7, 9, 0, ...] leaves [5, 0, 9,
            // 0, ...].
            this.SelectedComponentList.Remove(componentModel);
            var actionIndex = this.ActionComponentIds.IndexOf(componentModel.Id);
            if (actionIndex != -1)
            {
                this.ActionComponentIds[actionIndex] = 0;
            }

            this.SetAddButtonText();
            this.SetActionComponentId();
        }

        /// <summary>
        /// Rebuilds the slots from SelectedComponentList in order and pads them with zeros, which
        /// closes gaps left by RemoveComponent; entries past the eighth are dropped. Three
        /// components a, b, c give [a, b, c, 0, 0, 0, 0, 0].
        /// </summary>
        public void UpdateComponentList()
        {
            this.ActionComponentIds = new List<int>();
            for (int i = 0; i < 8; i++)
            {
                if (this.SelectedComponentList.Count > i)
                {
                    this.ActionComponentIds.Add(this.SelectedComponentList[i].Id);
                }
                else
                {
                    this.ActionComponentIds.Add(0);
                }
            }

            this.SetActionComponentId();
        }

        /// <summary>
        /// Reads the model's eight slots and turns null into 0 without writing anything back;
        /// SetSelectedComponentList later skips the zeros.
        /// </summary>
        public void LoadActionComponentIdList()
        {
            var ids = new List<int>
            {
                this.ActionSchedulerModel.ActionComponent1Id ?? 0,
                this.ActionSchedulerModel.ActionComponent2Id ?? 0,
                this.ActionSchedulerModel.ActionComponent3Id ?? 0,
                this.ActionSchedulerModel.ActionComponent4Id ?? 0,
                this.ActionSchedulerModel.ActionComponent5Id ?? 0,
                this.ActionSchedulerModel.ActionComponent6Id ?? 0,
                this.ActionSchedulerModel.ActionComponent7Id ?? 0,
                this.ActionSchedulerModel.ActionComponent8Id ?? 0,
            };
            this.ActionComponentIds = ids;
        }
        
        /// <summary>
        /// Shows the error when no component is selected and collapses it otherwise; the upper
        /// limit is not checked here.
        /// </summary>
        public void CheckComponentCount()
        {
            if (!(this.SelectedComponentList.Any()))
            {
                this.ComponentCountErrorVisibility = ENVisibility.Visible;
            }
            else
            {
                this.ComponentCountErrorVisibility = ENVisibility.Collapsed;
            }
        }

        public void SetSchedulerSectionState()
        {
            // Every box starts collapsed with the recurrence section enabled, and the matching
            // case then shows only what that action needs; a null or unlisted action keeps these
            // defaults and leaves the date labels with their previous text.
            this.EndDatePairBoxVisibility = ENVisibility.Collapsed;
            this.MaskTextPairBoxVisibility = ENVisibility.Collapsed;
            this.EnableRecurrenceSection = true;
            this.TimeZonePairBoxVisibility = ENVisibility.Collapsed;

            switch (this.ActionSchedulerModel.ScheduleAction)
            {
                // Actions with an explicit second date use the end-date box, while the After
                // actions below use the mask box for a delay that SaveAsync adds to the start
                // time.
                case ScheduleAction.ActivateThenDeactivateRelay:
                    {
                        this.StartDateTimeText = SR.ActivateRelayDate;
                        this.EndDateTimeText = SR.DeactivateRelayDate;
                        this.EndDatePairBoxVisibility = ENVisibility.Visible;
                        break;
                    }

                case ScheduleAction.ActivateRelay:
                    {
                        this.StartDateTimeText = SR.ActivateRelayDate;
                        break;
                    }

                case ScheduleAction.DeactivateRelay:
                    {
                        this.StartDateTimeText = SR.DeactivateRelayDate;
                        break;
                    }

                case ScheduleAction.ActivateThenDeactivateRelayAfter:
                    {
                        this.StartDateTimeText = SR.ActivateRelayDate;
                        this.MaskTextBoxLabelText = SR.DeactivateRelayAfter;
                        this.MaskTextPairBoxVisibility = ENVisibility.Visible;
                        break;
                    }

                case ScheduleAction.ToggleRelay:
                    {
                        this.StartDateTimeText = SR.ToggleRelayDate;
                        break;
                    }

                case ScheduleAction.UnlockThenLockDoor:
                    {
                        this.StartDateTimeText = SR.UnlockDoorDate;
                        this.EndDateTimeText = SR.LockDoorDate;
                        this.EndDatePairBoxVisibility = ENVisibility.Visible;
                        break;
                    }

                case ScheduleAction.UnlockDoor:
                    {
                        this.StartDateTimeText = SR.UnlockDoorDate;
                        break;
                    }

                case ScheduleAction.LockDoor:
                    {
                        this.StartDateTimeText = SR.LockDoorDate;
                        break;
                    }

                case ScheduleAction.UnlockThenLockDoorAfter:
                    {
                        this.StartDateTimeText = SR.UnlockDoorDate;
                        this.MaskTextBoxLabelText = SR.LockDoorAfter;
                        this.MaskTextPairBoxVisibility = ENVisibility.Visible;
                        break;
                    }

                case ScheduleAction.ToggleDoorLock:
                    {
                        this.StartDateTimeText = SR.ToggleDoorLockDate;
                        break;
                    }

                case ScheduleAction.RequestToArmGranted:
                    {
                        this.StartDateTimeText = SR.RequestToArmGrantedDate;
                        break;
                    }

                case ScheduleAction.ExecuteTaskMacro:
                    {
                        this.StartDateTimeText = SR.ExecuteTaskDate;
                        // Of all the cases, only the task macro action shows the time zone box.
                        this.TimeZonePairBoxVisibility = ENVisibility.Visible;
                        break;
                    }
            }
        }

        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            // Order matters here: the model is assigned first because later setters write into it,
            // EndDate is set before ScheduleActionSelectedIndex because showing the end-date box
            // copies it into the model, and the slots and DeviceComponentType are ready before
            // SetSelectedComponentList resolves them.
            if (SelectedActionSchedulerId == 0)
            {
                // New entries default to deleting themselves once expired.
                this.ActionSchedulerModel = new ActionSchedulerModel { DeleteWhenExpired = true };
            }
            else
            {
                this.ActionSchedulerModel =
                    await this.GetAsync(this.SelectedActionSchedulerId, cancellationToken);
            }

            if (this.ActionSchedulerModel.RecurringCount == null)
            {
                // Goes through the setter so the model also receives the parsed count.
                this.RecurringCount = "1";
            }

            if (this.ActionSchedulerModel.StartDate == null)
            {
                // A missing start date puts both start and end at midnight at the start of the
                // next day.
                this.ActionSchedulerModel.StartDate = System.DateTime.Today.AddDays(1);
                this.ActionSchedulerModel.EndDate = System.DateTime.Today.AddDays(1);
            }

            this.EndDate = this.ActionSchedulerModel.EndDate;
            this.PrimaryName = this.ActionSchedulerModel.PrimaryName;
            // Delay depends on the end date's time of day: under one second, which includes
            // midnight and a null end date (DateTime.MinValue), falls back to one second, so the
            // new-entry defaults give one second. Otherwise it is end minus start, so 10:00 to
            // 10:30 gives 30 minutes, and a null start gives a null Delay.
            if (this.ActionSchedulerModel.EndDate.GetValueOrDefault().TimeOfDay < this.defaultDelayTime)
            {
                this.ActionSchedulerModel.Delay = this.defaultDelayTime;
            }
            else
            {
                this.ActionSchedulerModel.Delay = this.ActionSchedulerModel.EndDate - this.ActionSchedulerModel.StartDate;
            }

            this.LoadActionComponentIdList();

            // A missing action selects UnlockDoor's index, and the setter then stores the key at
            // that index back into the model before DeviceComponentType reads it below.
            this.ScheduleActionSelectedIndex =
                this.metaDataViewModel.ScheduleActionDictionary.IndexOf(this.ActionSchedulerModel.ScheduleAction ?? ScheduleAction.UnlockDoor);

            // The component type decides which metadata list SetSelectedComponentList resolves ids
            // against.
            this.DeviceComponentType = this.metaDataViewModel.GetActionComponentType(this.ActionSchedulerModel.ScheduleAction.GetValueOrDefault());

            // Non-recurring entries pass -1 so the setter clears the type, Recurring and the
            // counter; a recurring entry without a type gets the same -1.
            if (!this.ActionSchedulerModel.Recurring)
            {
                this.RecurringTypeSelectedIndex = -1;
            }
            else
            {
                this.RecurringTypeSelectedIndex = this.ActionSchedulerModel.RecurringType == null ? -1 : this.metaDataViewModel.RecurringTypeDictionary.IndexOf(this.ActionSchedulerModel.RecurringType.GetValueOrDefault());
            }

            this.SetSelectedComponentList();
            this.SetAddButtonText();
        }

        /// <summary>
        /// Returns the stored entry's id: the id of the model returned by AddAsync for a new entry,
        /// or the model's existing Id after an update.
        /// </summary>
        public async Task<int> SaveAsync(CancellationToken cancellationToken)
        {
            // An enabled counter forces recurrence on; a disabled counter leaves Recurring as the
            // setters left it.
            if (this.EnableCounter)
            {
                this.ActionSchedulerModel.Recurring = true;
            }

            // Only the After actions show the mask box. For them, seconds and milliseconds are
            // dropped from the start and the end becomes start plus Delay, so a start of 14:25:37
            // with a 5-minute delay saves 14:25:00 to 14:30:00, and a null Delay gives an end
            // equal to the start.
            if (this.MaskTextPairBoxVisibility == ENVisibility.Visible)
            {
                var startTime = this.ActionSchedulerModel.StartDate.GetValueOrDefault();
                this.ActionSchedulerModel.StartDate = new System.DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, 0);
                this.ActionSchedulerModel.EndDate = this.ActionSchedulerModel.StartDate.GetValueOrDefault().Add(this.ActionSchedulerModel.Delay.GetValueOrDefault());
            }

            // An Id of 0 marks an entry that has not been stored yet.
            if (this.ActionSchedulerModel.Id == 0)
            {
                var addItem = await this.AddAsync(this.ActionSchedulerModel, cancellationToken);
                return addItem.Id;
            }

            await this.UpdateAsync(this.ActionSchedulerModel, cancellationToken);
            return this.ActionSchedulerModel.Id;
        }

        /// <summary>
        /// GetAsync, AddAsync and UpdateAsync each pass straight through to the application-wide
        /// ActionSchedulerService reached through ApplicationContext.Current.
        /// </summary>
        public async Task<ActionSchedulerModel> GetAsync(int actionSchedulerId, CancellationToken cancellationToken)
        {
            return await Current.ActionSchedulerService.GetAsync(actionSchedulerId, cancellationToken);
        }

        public async Task<ActionSchedulerModel> AddAsync(ActionSchedulerModel model, CancellationToken cancellationToken)
        {
            return await Current.ActionSchedulerService.AddAsync(model, cancellationToken);
        }

        public async Task<bool> UpdateAsync(ActionSchedulerModel model, CancellationToken cancellationToken)
        {
            return await Current.ActionSchedulerService.UpdateAsync(model, cancellationToken);
        }

        /// <summary>
        /// Copies the eight slots into the model's component id fields in order, writing 0 rather
        /// than null for empty slots; ElementAt throws ArgumentOutOfRangeException if the list
        /// holds fewer than eight ids.
        /// </summary>
        private void SetActionComponentId()
        {
            this.ActionSchedulerModel.ActionComponent1Id = this.ActionComponentIds.ElementAt(0);
            this.ActionSchedulerModel.ActionComponent2Id = this.ActionComponentIds.ElementAt(1);
            this.ActionSchedulerModel.ActionComponent3Id = this.ActionComponentIds.ElementAt(2);
            this.ActionSchedulerModel.ActionComponent4Id = this.ActionComponentIds.ElementAt(3);
            this.ActionSchedulerModel.ActionComponent5Id = this.ActionComponentIds.ElementAt(4);
            this.ActionSchedulerModel.ActionComponent6Id = this.ActionComponentIds.ElementAt(5);
            this.ActionSchedulerModel.ActionComponent7Id = this.ActionComponentIds.ElementAt(6);
            this.ActionSchedulerModel.ActionComponent8Id = this.ActionComponentIds.ElementAt(7);
        }

        /// <summary>
        /// Rebuilds the display list in slot order and skips zeros and negative ids, so it has no
        /// gaps; an all-zero slot list, a null DeviceComponentType or a type other than Door, Relay
        /// or Task leaves it empty.
        /// </summary>
        private void SetSelectedComponentList()
        {
            this.SelectedComponentList = new List<ActionSchedulerComponentModel>();

            if (this.ActionComponentIds.All(q => q == 0))
            {
                return;
            }

            if (this.DeviceComponentType.HasValue)
            {
                switch (this.DeviceComponentType.GetValueOrDefault())
                {
                    case ComponentType.Door:
                        // The request-to-arm action resolves door ids against RequestToArmList
                        // instead of DoorList.
                        if (this.metaDataViewModel.RequestToArmGrantedSelected)
                        {
                            foreach (var actionComponent in this.ActionComponentIds)
                            {
                                if (actionComponent > 0)
                                {
                                    var door = this.metaDataViewModel.RequestToArmList.FirstOrDefault(q => q.Id == actionComponent);
                                    // An id that is not in the list is kept as a Restricted
                                    // placeholder with its original id, so it still shows, still
                                    // fills a slot and can be removed by id.
                                    if (door == null)
                                    {
                                        this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                        {
                                            Id = actionComponent,
                                            Description = SR.Restricted,
                                            Restricted = true,
                                        });
                                    }
                                    else
                                    {
                                        this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                        {
                                            Id = door.Id,
                                            Description = door.Description,
                                        });
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (var actionComponent in this.ActionComponentIds)
                            {
                                if (actionComponent > 0)
                                {
                                    var door = this.metaDataViewModel.DoorList.FirstOrDefault(q => q.Id == actionComponent);
                                    if (door == null)
                                    {
                                        this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                        {
                                            Id = actionComponent,
                                            Description = SR.Restricted,
                                            Restricted = true,
                                        });
                                    }
                                    else
                                    {
                                        this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                        {
                                            Id = door.Id,
                                            Description = door.Description,
                                        });
                                    }
                                }
                            }
                        }

                        break;

                    case ComponentType.Relay:
                        foreach (var actionComponent in this.ActionComponentIds)
                        {
                            if (actionComponent > 0)
                            {
                                // Relays resolve against RelayList, again keeping unknown ids as
                                // Restricted placeholders.
                                var relay = this.metaDataViewModel.RelayList.FirstOrDefault(q => q.Id == actionComponent);
                                if (relay == null)
                                {
                                    this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                    {
                                        Id = actionComponent,
                                        Description = SR.Restricted,
                                        Restricted = true,
                                    });
                                }
                                else
                                {
                                    this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                    {
                                        Id = relay.Id,
                                        Description = relay.Description,
                                    });
                                }
                            }
                        }

                        break;

                    case ComponentType.Task:
                        foreach (var actionComponent in this.ActionComponentIds)
                        {
                            if (actionComponent > 0)
                            {
                                // Task macros resolve against MacroMakerList with the same
                                // placeholder rule for unknown ids.
                                var macro = this.metaDataViewModel.MacroMakerList.FirstOrDefault(q => q.Id == actionComponent);
                                if (macro == null)
                                {
                                    this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                    {
                                        Id = actionComponent,
                                        Description = SR.Restricted,
                                        Restricted = true,
                                    });
                                }
                                else
                                {
                                    this.SelectedComponentList.Add(new ActionSchedulerComponentModel
                                    {
                                        Id = macro.Id,
                                        Description = macro.Description,
                                    });
                                }
                            }
                        }

                        break;
                }
            }
        }
    }
}
