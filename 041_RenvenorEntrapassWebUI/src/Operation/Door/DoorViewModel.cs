/*
 * Loads a door with its parent controller, gateway and schedules into a view model for a door
 * editing page, and returns the edited door model to the door service on save. LoadAsync is the
 * entry point. It fetches the door, its field visibility and its parent controller, then takes one
 * of two paths: LoadSalto for doors with a nonzero external type, or the full path. The full path
 * derives the entry, anti-passback, unlock-schedule and reverse-Wiegand flags. It then calls
 * SetTabularContent, which turns those flags into the Has…Control switches, and finally loads
 * schedules for an owner id picked from the gateway settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.Business.Models;
using GatewayType = Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways.GatewayType;

namespace Renvenor.Entrapass.Web.UI.Operation.Door
{
    /// <summary>
    /// Most Has… switches are written only from SetTabularContent, SetSaltoTabularContent and
    /// CheckKeypadOptionsEnabled, and those methods only raise them. A switch that was turned on
    /// stays on if the methods run again.
    /// </summary>
    public class DoorViewModel : ViewModelBase
    {
        /// <summary>
        /// HasHoursMinutesOnly is fixed here from DoorFieldModel.KtType, so the time mask, format
        /// and hint chosen below stay the same for the life of the view model.
        /// </summary>
        public DoorViewModel(DoorFieldModel doorFieldModel)
        {
            this.DoorFieldModel = doorFieldModel;
            this.HasHoursMinutesOnly = this.DoorFieldModel.KtType == KTTypes.KView || this.DoorFieldModel.KtType == KTTypes.KController || this.DoorFieldModel.KtType == KTTypes.K6NodeController || this.DoorFieldModel.KtType == KTTypes.KRevolveEntry;
        }

        #region Data View Model Properties

        public bool HasPrimaryDoorRexControl { get; private set; } = true;

        public bool HasSecondaryDoorRexControl { get; private set; } = true;

        public DoorFieldVisibilityViewModel DoorFieldVisibilityViewModel { get; set; }

        public DoorModel DoorModel { get; set; }

        public DoorFieldModel DoorFieldModel { get; set; }

        public ControllerModel ParentControllerModel { get; set; }

        public GatewayModel Gateway { get; set; }

        /// <summary>
        /// Write-only property. Setting it recomputes SaveEnabled: Enum.HasFlag is true only when
        /// every bit of the value is present in the operator's door rights, and a zero value always
        /// gives true.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);
                this.SaveEnabled = this.ApplicationContext.SmartService.Operator.DeviceDoorRight.HasFlag(value);
            }
        }

        public bool SaveEnabled
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        /// <summary>
        /// For the KView, KController, K6NodeController and KRevolveEntry types this gives a
        /// two-part mask; every other type gets a three-part mask. TimeFormat and TimeHintFormat
        /// below make the same split.
        /// </summary>
        public string TimeEntryMask
        {
            get
            {
                if (HasHoursMinutesOnly)
                {
                    return "00:00";
                }
                else
                {
                    return "00:00:00";
                }
            }
        }

        /// <summary>
        /// For the two-part case the pattern is minutes and seconds (mm\:ss), so a mask input of
        /// 01:30 parses as one minute thirty seconds.
        /// </summary>
        public string TimeFormat
        {
            get
            {
                if (HasHoursMinutesOnly)
                {
                    return @"mm\:ss";
                }
                else
                {
                    return @"hh\:mm\:ss";
                }
            }
        }

        public string TimeHintFormat
        {
            get
            {
                if (HasHoursMinutesOnly)
                {
                    return Renvenor.Entrapass.Web.UI.Resources.SR.mm_ss;
                }
                else
                {
                    return Renvenor.Entrapass.Web.UI.Resources.SR.hh_mm_ss;
                }
            }
        }

        public bool IsReverseWiegand
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsEntryDoor
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool HasHoursMinutesOnly { get; private set; }

        public bool HasDoorComment { get; private set; }

        public bool HasDoorAssociationControl { get; private set; }

        public bool HasDoorIntrusionControl { get; private set; }

        public bool HasDoorMultiSwipeControl { get; private set; }

        public bool HasDoorRexControl { get; private set; }

        public bool HasDoorContactControl { get; private set; }

        public bool HasDoorKeypadControl { get; private set; }

        public bool HasDoorElevatorControl { get; private set; }

        public bool HasSaltoControl { get; private set; }

        public bool IsGlobalGateway
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsSaltoDoor
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A null EnableMultiSwipe on the model reads as false. The stored value is fetched and
        /// discarded; the getter's result always comes from DoorModel.
        /// </summary>
        public bool IsMultiSwipeEnabled
        {
            get
            {
                GetProperty<bool>();
                return DoorModel.EnableMultiSwipe ?? false;
            }
            set
            {
                // The setter writes through to DoorModel and re-derives each dependent enable flag
                // from the double and triple swipe actions held at this moment. If an action
                // changes later, these flags are not refreshed until this setter runs again.
                SetProperty(value);

                DoorModel.EnableMultiSwipe = value;
                IsScheduleComboBoxEnabled = value;
                IsDoubleSwipeActionEnabled = value;
                // Delay applies only to the Double, Door and DoorTimeSchedule actions. Relay
                // applies to Double, Relay and the three time-schedule actions. Relock applies to
                // the relay set plus Alarm. For example, with value true and action Alarm, only
                // relock is enabled among the three.
                IsDoubleSwipeDelayEnabled = value && (DoorModel.DoubleSwipeAction == DoubleSwipeAction.Double || DoorModel.DoubleSwipeAction == DoubleSwipeAction.Door || DoorModel.DoubleSwipeAction == DoubleSwipeAction.DoorTimeSchedule);
                IsDoubleSwipeRelayEnabled = value && (DoorModel.DoubleSwipeAction == DoubleSwipeAction.Double || DoorModel.DoubleSwipeAction == DoubleSwipeAction.Relay || DoorModel.DoubleSwipeAction == DoubleSwipeAction.DoorTimeSchedule || DoorModel.DoubleSwipeAction == DoubleSwipeAction.RelayTimeSchedule || DoorModel.DoubleSwipeAction == DoubleSwipeAction.RelayTimeScheduleAlarm);
                IsDoubleSwipeRelockEnabled = value && (DoorModel.DoubleSwipeAction == DoubleSwipeAction.Double || DoorModel.DoubleSwipeAction == DoubleSwipeAction.Alarm || DoorModel.DoubleSwipeAction == DoubleSwipeAction.Relay || DoorModel.DoubleSwipeAction == DoubleSwipeAction.DoorTimeSchedule || DoorModel.DoubleSwipeAction == DoubleSwipeAction.RelayTimeSchedule || DoorModel.DoubleSwipeAction == DoubleSwipeAction.RelayTimeScheduleAlarm);
                IsTripleSwipeActionEnabled = value;
                // The triple swipe flags use the same action sets as the double swipe flags just
                // above.
                IsTripleSwipeDelayEnabled = value && (DoorModel.TripleSwipeAction == TripleSwipeAction.Double || DoorModel.TripleSwipeAction == TripleSwipeAction.Door || DoorModel.TripleSwipeAction == TripleSwipeAction.DoorTimeSchedule);
                IsTripleSwipeRelayEnabled = value && (DoorModel.TripleSwipeAction == TripleSwipeAction.Double || DoorModel.TripleSwipeAction == TripleSwipeAction.Relay || DoorModel.TripleSwipeAction == TripleSwipeAction.DoorTimeSchedule || DoorModel.TripleSwipeAction == TripleSwipeAction.RelayTimeSchedule || DoorModel.TripleSwipeAction == TripleSwipeAction.RelayTimeScheduleAlarm);
                IsTripleSwipeRelockEnabled = value && (DoorModel.TripleSwipeAction == TripleSwipeAction.Double || DoorModel.TripleSwipeAction == TripleSwipeAction.Alarm || DoorModel.TripleSwipeAction == TripleSwipeAction.Relay || DoorModel.TripleSwipeAction == TripleSwipeAction.DoorTimeSchedule || DoorModel.TripleSwipeAction == TripleSwipeAction.RelayTimeSchedule || DoorModel.TripleSwipeAction == TripleSwipeAction.RelayTimeScheduleAlarm);
            }
        }

        public bool IsScheduleComboBoxEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsDoubleSwipeActionEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsDoubleSwipeDelayEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsTripleSwipeDelayEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsDoubleSwipeRelayEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsTripleSwipeActionEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsTripleSwipeRelayEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsDoubleSwipeRelockEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsTripleSwipeRelockEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsAntiPassbackDoor
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsExitAntiPassbackDoor
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool EnableUnlockSchedule
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public TimeSpan DoorDelayTime
        {
            get { return GetProperty<TimeSpan>(); }
            set { SetProperty(value); }
        }

        public IList<ScheduleFieldModel> Schedules { get; set; }

        #endregion Data View Model Properties

        #region Database transaction

        /// <summary>
        /// Sends the current DoorModel, including values written through IsMultiSwipeEnabled, to
        /// the door service, and returns whatever success flag the service reports.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            return await this.ApplicationContext.DoorService.UpdateAsync(this.DoorModel, cancellationToken);
        }

        /// <summary>
        /// The order of the steps matters. DoorModel must be loaded before the visibility and
        /// controller lookups that read it. The parent controller must be loaded before
        /// SetTabularContent, whose keypad check reads it. IsEntryDoor and IsExitAntiPassbackDoor
        /// must be set before SetTabularContent, because its branches depend on them.
        /// </summary>
        public async Task<bool> LoadAsync(int doorId, CancellationToken cancellationToken)
        {
            this.DoorModel = await this.ApplicationContext.DoorService.GetAsync(doorId, cancellationToken);
            this.DoorFieldVisibilityViewModel = this.ApplicationContext.DoorService.GetProperties(DoorModel, cancellationToken);
            this.ParentControllerModel = await this.ApplicationContext.ControllerService.GetAsync(this.DoorModel.ParentId, cancellationToken);

            // Salto doors skip all the entry, anti-passback and reverse-Wiegand logic, and get
            // only the Salto switches and connection-based schedules.
            if (CheckSaltoDoor())
            {
                await LoadSalto(cancellationToken);

                return true;
            }

            var controllersProperties = this.ApplicationContext.ControllersProperties;
            // A door with no KtType is looked up as KElevatorCab. In the entry test below, &&
            // binds tighter than ||. K9ReaderInterface, KElevatorCab and K6MiniController doors
            // are entry doors unless DoorAccess is Exit, and every other type is always an entry
            // door.
            var property = controllersProperties.GetControllerProperties(this.DoorModel.KtType ?? KTTypes.KElevatorCab);

            // Entry or Exit 
            this.IsEntryDoor = this.DoorModel.KtType != KTTypes.K9ReaderInterface &&
                                this.DoorModel.KtType != KTTypes.KElevatorCab &&
                                this.DoorModel.KtType != KTTypes.K6MiniController ||
                               (this.DoorModel.DoorAccess != DoorTypes.Exit);

            // A door numbered above the controller's onboard maximum counts as off-board. With
            // OnboardDoorMax 4, door 5 is off-board.
            var offBoardDoor = this.DoorFieldModel.DoorNumber > property.OnboardDoorMax;

            // Only Hard or Soft synchronization on the parent controller makes the door
            // anti-passback.
            this.IsAntiPassbackDoor = this.ParentControllerModel.SynchronizationType == AntiPassbackTypes.Hard || this.ParentControllerModel.SynchronizationType == AntiPassbackTypes.Soft;

            // K9 reader interfaces treat any exit door as exit anti-passback. Other types also
            // require the door to be onboard, so door 5 on a four-door controller never qualifies.
            if (this.DoorModel.KtType == KTTypes.K9ReaderInterface)
            {
                this.IsExitAntiPassbackDoor = this.DoorModel.DoorAccess == DoorTypes.Exit && this.IsAntiPassbackDoor;
            }
            else
            {
                this.IsExitAntiPassbackDoor = this.DoorModel.DoorAccess == DoorTypes.Exit && this.IsAntiPassbackDoor && !offBoardDoor;
            }

            // Exit anti-passback doors always get an unlock schedule. Otherwise the unlock
            // schedule follows the entry flag.
            if (this.IsExitAntiPassbackDoor)
            {
                this.EnableUnlockSchedule = true;
            }
            else
            {
                this.EnableUnlockSchedule = this.IsEntryDoor;
            }

            // Doors numbered from OnboardDoorMax+1 up to twice that value are reverse Wiegand;
            // with a maximum of 4, that is doors 5 to 8. The flag is only ever set to true here.
            var maxReverseWiegand = property.OnboardDoorMax * 2;
            if (property != null && property.OnboardDoorMax < this.DoorFieldModel.DoorNumber && this.DoorFieldModel.DoorNumber <= maxReverseWiegand)
            {
                this.IsReverseWiegand = true;
            }

            // Runs after the entry and anti-passback flags exist, since every branch of
            // SetTabularContent reads them.
            this.SetTabularContent();

            var fieldId = 0;
            // If no integrated gateway matches GatewayId, gateway is null and the IPAddresses test
            // below fails, so the ConnectionId branch is used.
            var gateway = (await this.ApplicationContext.GatewayService.GetListAsync(GatewayExtraFieldType.Integrated, cancellationToken)).FirstOrDefault(q => q.Id == this.DoorFieldModel.GatewayId);

            // The schedule owner id comes from SiteId when it is positive, otherwise from
            // GatewayId, or 0 if both are missing. This applies to global gateways and to
            // non-global IP-address gateways. IsGlobalGateway is read here but never assigned in
            // this class.
            if (this.IsGlobalGateway == false && gateway?.GatewayType == GatewayType.IPAddresses)
            {
                fieldId = this.DoorFieldModel.SiteId > 0 ? this.DoorFieldModel.SiteId.Value : this.DoorFieldModel.GatewayId ?? 0;
            }
            else
            {
                // Any other non-global gateway owns schedules by its connection; a missing
                // ConnectionId gives owner 0.
                if (this.IsGlobalGateway == false)
                {
                    fieldId = this.DoorFieldModel.ConnectionId ?? 0;
                }
                else
                {
                    fieldId = this.DoorFieldModel.SiteId > 0 ? this.DoorFieldModel.SiteId.Value : this.DoorFieldModel.GatewayId ?? 0;
                }
            }

            // The schedule list is replaced, not merged, each time a load runs.
            this.Schedules = (await this.ApplicationContext.ScheduleService.GetListOwnerAsync(fieldId, false, ScheduleExtraFieldType.Description, cancellationToken)).ToList();

            return true;
        }

        /// <summary>
        /// A door counts as Salto only when ExternalType has a nonzero value and ExternalConfig is
        /// present. The result is also kept in IsSaltoDoor for binding.
        /// </summary>
        private bool CheckSaltoDoor()
        {

            if (this.DoorModel.ExternalType.HasValue && this.DoorModel.ExternalConfig != null)
            {
                this.IsSaltoDoor = this.DoorModel.ExternalType != 0;
            }
            else
            {
                this.IsSaltoDoor = false;
            }

            return IsSaltoDoor;
        }

        /// <summary>
        /// Turns the unlock schedule off, shows only the Salto, association and comment sections,
        /// and loads schedules owned by the connection id, or 0 if there is none.
        /// </summary>
        private async Task<bool> LoadSalto(CancellationToken cancellationToken)
        {
            this.EnableUnlockSchedule = false;

            this.SetSaltoTabularContent();

            var fieldId = 0;

            var gateway = (await this.ApplicationContext.GatewayService.GetListAsync(GatewayExtraFieldType.Integrated, cancellationToken)).FirstOrDefault(q => q.Id == this.DoorFieldModel.GatewayId);
            fieldId = (this.DoorFieldModel.ConnectionId ?? 0);


            this.Schedules = (await this.ApplicationContext.ScheduleService.GetListOwnerAsync(fieldId, false, ScheduleExtraFieldType.Description, cancellationToken)).ToList();

            return true;
        }

        public void SetSaltoTabularContent()
        {
            this.HasSaltoControl = true;
            this.HasDoorAssociationControl = true;
            this.HasDoorComment = true;
        }

        /// <summary>
        /// Chooses which control sections apply, from the controller type, the external-door and
        /// elevator flags, and the entry and exit anti-passback flags. It always returns true.
        /// </summary>
        public bool SetTabularContent()
        {
            var controllerProperty = this.ApplicationContext.ControllersProperties;
            var property = controllerProperty.GetControllerProperties(this.DoorModel.KtType ?? KTTypes.KElevatorCab);
            var isElevator = this.DoorModel.ElevatorCab;
            var isExternalDoor = this.DoorModel.ExternalDoor ?? false;

            // The keypad section depends only on the parent controller, so it is decided before
            // and independently of the type switch.
            this.CheckKeypadOptionsEnabled();

            if (this.DoorModel.KtType.HasValue)
            {
                switch (this.DoorModel.KtType.Value)
                {

                    case KTTypes.K9ReaderInterface:
                        // && binds tighter than ||, so an exit anti-passback door gets the full
                        // set even when external. For example, an internal entry door receives
                        // contact, REX, multi-swipe, intrusion and association.
                        if (isExternalDoor == false && this.IsEntryDoor || this.IsExitAntiPassbackDoor)
                        {
                            this.HasDoorContactControl = true;
                            this.HasDoorRexControl = true;
                            this.HasDoorMultiSwipeControl = true;
                            this.HasDoorIntrusionControl = true;
                            this.HasDoorAssociationControl = true;

                            break;
                        }
                        else if (isExternalDoor && this.IsEntryDoor)
                        {
                            // External entry doors keep the REX section but only its secondary
                            // part.
                            this.HasPrimaryDoorRexControl = false;
                            this.HasSecondaryDoorRexControl = true;
                            this.HasDoorRexControl = true;
                            this.HasDoorAssociationControl = true;

                            break;
                        }
                        else if (this.IsEntryDoor)
                        {
                            break;
                        }

                        // Doors that reach this point, such as plain exit doors, get only the
                        // association section.
                        this.HasDoorAssociationControl = true;
                        break;

                    case KTTypes.KController:
                    case KTTypes.K6NodeController:
                    case KTTypes.KView:
                    case KTTypes.KRevolveEntry:

                        // Internal, non-elevator entry doors on these types get contact, REX and
                        // association. Only KController hides the secondary REX part.
                        if (isExternalDoor == false && this.IsEntryDoor && isElevator == false)

                        {
                            this.HasDoorContactControl = true;
                            this.HasDoorRexControl = true;
                            this.HasDoorAssociationControl = true;
                            this.HasSecondaryDoorRexControl = this.DoorModel.KtType == KTTypes.KController ? false : true;

                            break;

                        }
                        else if (isElevator)
                        {
                            // Elevator doors on these controller types show the elevator section
                            // instead of contact and REX.
                            this.HasDoorElevatorControl = true;
                            this.HasDoorAssociationControl = true;

                            break;

                        }
                        else if (this.IsEntryDoor)
                        {
                            break;
                        }
                        // Non-entry doors that are neither elevator nor internal entry doors get
                        // only association.
                        this.HasDoorAssociationControl = true;
                        break;

                    case KTTypes.KElevatorCab:
                    case KTTypes.KSTid:
                    case KTTypes.K6MiniController:
                        // As in the K9 case, exit anti-passback overrides the external and
                        // elevator tests and grants the full set.
                        if (isExternalDoor == false && this.IsEntryDoor && isElevator == false || this.IsExitAntiPassbackDoor)
                        {
                            this.HasDoorContactControl = true;
                            this.HasDoorRexControl = true;
                            this.HasDoorMultiSwipeControl = true;
                            this.HasDoorIntrusionControl = true;
                            this.HasDoorAssociationControl = true;

                            break;
                        }
                        else if (isExternalDoor)
                        {
                            // External doors here get REX limited to its secondary part, whether
                            // they are entry or exit doors.
                            this.HasDoorRexControl = true;
                            this.HasPrimaryDoorRexControl = false;
                            this.HasSecondaryDoorRexControl = true;
                            this.HasDoorAssociationControl = true;

                            break;
                        }
                        else if (isElevator)
                        {
                            // Elevator doors get the elevator section, except on K6MiniController,
                            // which gets only association.
                            this.HasDoorElevatorControl = this.DoorModel.KtType == KTTypes.K6MiniController ? false : true; ;
                            this.HasDoorAssociationControl = true;

                            break;
                        }
                        else if (this.IsEntryDoor)
                        {
                            break;
                        }
                        // Non-entry doors on these types get association and intrusion, unlike the
                        // controller types above, which give association only.
                        this.HasDoorAssociationControl = true;
                        this.HasDoorIntrusionControl = true;
                        break;
                    case KTTypes.KDoor:
                        // KDoor never shows secondary REX, whatever the door settings.
                        this.HasSecondaryDoorRexControl = false;
                        if (isExternalDoor == false && this.IsEntryDoor)
                        {
                            this.HasDoorContactControl = true;
                            this.HasDoorRexControl = true;
                            this.HasDoorAssociationControl = true;
                        }
                        break;
                    default:
                        break;
                }
            }

            // A ConnectionId of exactly 0 removes intrusion even after a branch above enabled it.
            // A null ConnectionId does not.
            if (this.DoorFieldModel.ConnectionId == 0)
            {
                this.HasDoorIntrusionControl = false;
            }

            // The comment section is shown for every door type.
            this.HasDoorComment = true;

            return true;

        }

        /// <summary>
        /// The keypad section appears for any keypad type other than None or Undefined. Otherwise
        /// the flag is left as it was.
        /// </summary>
        private void CheckKeypadOptionsEnabled()
        {
            if (ParentControllerModel.KeypadType != KeypadTypes.None && ParentControllerModel.KeypadType != KeypadTypes.Undefined)
            {
                this.HasDoorKeypadControl = true;
            }

        }

        /// <summary>
        /// Gateway becomes null when no integrated gateway has the door's GatewayId. The method
        /// always returns true.
        /// </summary>
        public async Task<bool> LoadGateway(CancellationToken cancellation)
        {
            this.Gateway = (await this.ApplicationContext.GatewayService.GetListAsync(GatewayExtraFieldType.Integrated, cancellation)).FirstOrDefault(q => q.Id == this.DoorFieldModel.GatewayId);
            return true;
        }
        #endregion
    }
}
