/*
 * Backs the REX section of a door editor by holding the door contacts and schedules offered for
 * selection and the chosen combo box items for the primary and secondary REX. Each selection
 * setter stores the item and writes its Tag as an int key onto the shared DoorViewModel.DoorModel,
 * or 0 when cleared, so the door model follows the UI. LoadListAsync fills both lists from the
 * input and schedule services before they are shown, and calls GetScheduleByIdAsync to inspect
 * each panel schedule. Visibility flags combine the operator's bypass REX message setting with the
 * door's KtType and secondary schedule visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Rex
{
    public class DoorRexViewModel : ViewModelBase
    {
        /// <summary>
        /// Keeps the parent door view model, whose DoorModel receives every selection, and starts
        /// with empty lists that LoadListAsync appends to.
        /// </summary>
        public DoorRexViewModel(DoorViewModel model)
        {
            DoorViewModel = model;
            DoorContacts = new List<InputFieldModel>();
            Schedules = new List<ScheduleFieldModel>();
        }

        public DoorViewModel DoorViewModel { get; set; }

        /// <summary>
        /// Door Contacts
        /// </summary>
        public IList<InputFieldModel> DoorContacts { get; set; }

        /// <summary>
        /// Schedules
        /// </summary>
        public IList<ScheduleFieldModel> Schedules { get; set; }

        /// <summary>
        /// Has Secondary Door Rex Control Bypass Message Schedule
        /// </summary>
        public bool HasSecondaryDoorRexControlBypassMessageSchedule
        {
            get
            {
                // True only when the operator setting is on and the door is not one of the four
                // listed panel types; a TermPanel door yields false even with the setting on.
                return Operator.BypassRexMessageScheduleActivated &&
                    DoorViewModel.DoorModel.KtType != KTTypes.EntryPanel &&
                    DoorViewModel.DoorModel.KtType != KTTypes.EntryTermPanel &&
                    DoorViewModel.DoorModel.KtType != KTTypes.FourDoorSecurityTermPanel &&
                    DoorViewModel.DoorModel.KtType != KTTypes.TermPanel;
            }
        }

        public bool ShowPrimaryRexMessageSchedule
        {
            get
            {
                // Depends only on the operator setting, unlike the secondary flag, which also
                // needs visibility and panel type checks.
                return this.BypassRexMessageScheduleActivated;
            }
        }

        public bool ShowSecondaryRexMessageSchedule
        {
            get
            {
                // All three must hold: operator setting on, secondary supervision schedule field
                // visible, and a panel type that allows a secondary bypass schedule.
                return this.BypassRexMessageScheduleActivated &&
                    DoorViewModel.DoorFieldVisibilityViewModel.RexFieldVisibilityViewModel.IsSecondaryRexSupervisionScheduleVisible && 
                    this.HasSecondaryDoorRexControlBypassMessageSchedule;
            }
        }

        public bool BypassRexMessageScheduleActivated
        {
            get
            {
                // Read from the application context on every access rather than stored here.
                return ApplicationContext.Current.SmartService.Operator.BypassRexMessageScheduleActivated;
            }
        }

        /// <summary>
        /// Is Resettable Rex Enable
        /// </summary>
        public bool IsResettableRexEnable
        {
            get
            {
                // Held in the base class property store with no side effect on the door model,
                // unlike the selection properties below.
                return GetProperty<bool>();
            }
            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Primary Door Contact Selected Item
        /// </summary>
        public NComboBoxItem PrimaryDoorContactSelectedItem
        {
            get
            {
                return GetProperty<NComboBoxItem>();
            }
            set
            {
                // Stores the item first, then maps it to FkRexContact: null clears the key to 0;
                // otherwise Tag must hold a boxed int, or the unboxing cast throws.
                SetProperty(value);

                if (value == null)
                {
                    DoorViewModel.DoorModel.FkRexContact = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.FkRexContact = (int) value.Tag;
                }
            }
        }

        /// <summary>
        /// Primary Supervision Selected Item
        /// </summary>
        public NComboBoxItem PrimarySupervisionSelectedItem
        {
            get
            {
                return GetProperty<NComboBoxItem>();
            }
            set
            {
                // A cleared selection sets FkRexSchedule to 0, the same value used for no contact
                // above.
                SetProperty(value);

                if (value == null)
                {
                    DoorViewModel.DoorModel.FkRexSchedule = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.FkRexSchedule = (int) value.Tag;
                }
            }
        }

        /// <summary>
        /// Primary Bypass Rex Message Schedule
        /// </summary>
        public NComboBoxItem PrimaryBypassRexMessageScheduleSelectedItem
        {
            get
            {
                return this.GetProperty<NComboBoxItem>();
            }
            set
            {
                // Writes the primary bypass key, which is separate from the secondary one set
                // further down.
                this.SetProperty(value);

                if (value == null)
                {
                    DoorViewModel.DoorModel.FkBypassPrimaryRexMessageSchedule = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.FkBypassPrimaryRexMessageSchedule = (int)value.Tag;
                }
            }
        }

        /// <summary>
        /// Secondary Door Contact Selected Item
        /// </summary>
        public NComboBoxItem SecondaryDoorContactSelectedItem
        {
            get
            {
                return GetProperty<NComboBoxItem>();
            }
            set
            {
                // Same null-to-0 mapping, applied to the secondary contact key.
                SetProperty(value);

                if (value == null)
                {
                    DoorViewModel.DoorModel.FkSecondaryRexContact = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.FkSecondaryRexContact = (int) value.Tag;
                }
            }
        }

        /// <summary>
        /// Secondary Supervision Selected Item
        /// </summary>
        public NComboBoxItem SecondarySupervisionSelectedItem
        {
            get
            {
                return GetProperty<NComboBoxItem>();
            }
            set
            {
                // Same null-to-0 mapping, applied to the secondary supervision schedule key.
                SetProperty(value);

                if (value == null)
                {
                    DoorViewModel.DoorModel.FkSecondaryRexSchedule = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.FkSecondaryRexSchedule = (int) value.Tag;
                }
            }
        }

        /// <summary>
        /// Secondary Bypass Rex Message Schedule
        /// </summary>
        public NComboBoxItem SecondaryBypassRexMessageScheduleSelectedItem
        {
            get
            {
                return this.GetProperty<NComboBoxItem>();
            }
            set
            {
                // Same null-to-0 mapping, applied to the secondary bypass message schedule key.
                this.SetProperty(value);

                if (value == null)
                {
                    DoorViewModel.DoorModel.FkBypassSecondaryRexMessageSchedule = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.FkBypassSecondaryRexMessageSchedule = (int)value.Tag;
                }
            }
        }

        /// <summary>
        /// Load List
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task LoadListAsync(CancellationToken cancellationToken)
        {
            // Async Operation
            var doorContacts = await ApplicationContext.InputService.GetListOwnerAsync(DoorViewModel.DoorFieldModel.ControllerId, false,
                (InputExtraFieldType.AssignCard | InputExtraFieldType.UnassignCard | InputExtraFieldType.AssignReader | InputExtraFieldType.UnassignReader |
                 InputExtraFieldType.AssignArea | InputExtraFieldType.UnassignArea | InputExtraFieldType.AssignLift | InputExtraFieldType.UnassignLift | InputExtraFieldType.AssignDoor |
                 InputExtraFieldType.UnassignDoor | InputExtraFieldType.AssignOutput | InputExtraFieldType.UnassignOutput | InputExtraFieldType.AssignInputAreaMembership | InputExtraFieldType.UnassignInputAreaMembership), 
                false, cancellationToken)
                .ConfigureAwait(true);

            // ConfigureAwait(true) resumes on the captured context, so the additions run there; a
            // null or empty result leaves DoorContacts unchanged, and contacts keep the service's
            // order.
            if (doorContacts != null && doorContacts.Any())
            {
                foreach (var doorContact in doorContacts)
                {
                    DoorContacts.Add(doorContact);
                }
            }

            // Async Operation
            IEnumerable<ScheduleFieldModel> schedules;
            // The listed panel types fetch schedules from the owner service and drop extended
            // ones; any other type reuses the door view model's Schedules.
            switch (DoorViewModel.DoorModel.KtType)
            {
                // on TermPanel, we ignore the schedules of the panel because too many schedules can cause the panel to reset
                case KTTypes.TermPanel:
                case KTTypes.EntryTermPanel:
                case KTTypes.EntryPanel:
                case KTTypes.TipEntryTermPanel:
                case KTTypes.FourDoorSecurityTermPanel:
                    var scheduleOwnerId = 0;
                    if (DoorViewModel.IsGlobalGateway)
                    {
                        // For a global gateway the owner is the site when SiteId is above 0,
                        // otherwise the gateway: SiteId 7 gives 7, while SiteId null or 0 gives
                        // GatewayId, or 0 when that is null too.
                        scheduleOwnerId = DoorViewModel.DoorFieldModel.SiteId > 0 ? DoorViewModel.DoorFieldModel.SiteId.GetValueOrDefault() : DoorViewModel.DoorFieldModel.GatewayId.GetValueOrDefault();
                    }
                    else
                    {
                        // Without a global gateway, the owner is the connection id, or 0 when it
                        // has none.
                        scheduleOwnerId = DoorViewModel.DoorFieldModel.ConnectionId.GetValueOrDefault();
                    }
                    schedules = await ApplicationContext.ScheduleService.GetListOwnerAsync(scheduleOwnerId, false, cancellationToken: cancellationToken)
                        .ConfigureAwait(true);

                    if (schedules != null)
                    {
                        foreach (var schedule in schedules)
                        {
                            // Each schedule's full model is fetched one call at a time, so N
                            // schedules cost N sequential requests after the list call.
                            var scheduleModel = await GetScheduleByIdAsync(schedule.Id, cancellationToken);

                            // Extended is compared with true, so a null value keeps the schedule.
                            // Rebinding schedules to a Where filter leaves this loop walking the
                            // original sequence; the filters stack and run lazily when schedules
                            // is next enumerated.
                            if (scheduleModel.Extended == true)
                            {
                                //Remove the schedules with extended days
                                schedules = schedules.Where(sch => sch.Id != schedule.Id);
                            }
                        }
                    }
                    break;
                // on LCM7000p, we show the visible schedules of the panel
                // because we see the panel as a normal door which can have door output.
                default:
                    // Shares the door view model's sequence; no extended filtering applies on this
                    // path.
                    schedules = DoorViewModel.Schedules;
                    break;
            }
            if (schedules != null && schedules.Any())
            {
                // Sorted by Description before appending; OrderBy is stable, so equal descriptions
                // keep their source order.
                var orderedSchedules = schedules.OrderBy(schedule => schedule.Description);

                foreach (var schedule in orderedSchedules)
                {
                    Schedules.Add(schedule);
                }
            }
        }

        /// <summary>
        /// Get schedule by id
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ScheduleModel> GetScheduleByIdAsync(int scheduleId, CancellationToken cancellationToken = default)
        {
            // Resumes on the captured context; service errors and cancellation propagate to the
            // caller.
            return await ApplicationContext.ScheduleService.GetAsync(scheduleId, cancellationToken).ConfigureAwait(true);
        }
    }
}
