namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorFieldModel : ModelBase, IComponent, IDoorModel
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int ControllerId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public CommissioningStates CommissioningState
        {
            get => GetProperty<CommissioningStates>();
            set => SetProperty(value);
        }

        public string Status
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? DoorNumber
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public KTTypes? KtType
        {
            get => GetProperty<KTTypes?>();
            set => SetProperty(value);
        }

        public string SubType
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int RexContactId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int DoorContactId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int? RelayDoorForcedId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayDoorOpendTooLongId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayDoorStillOpenId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayAccessGrantedId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayCardTraceId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayCardStateId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayBadAccessLevelId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayAccessDeniedId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayDuressId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayExtendedAccessId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? AlarmRelayId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayInputStateId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayArmRequestId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayPostponeId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayDisarmRequestId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? DoorArmStateId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? KeypadPoundKeyId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? KeypadStarKeyId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayLockingDeviceId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? DoubleSwipeActionRelayId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? TripleSwipeActionRelayId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public DoorTypes? DoorAccess
        {
            get => GetProperty<DoorTypes?>();
            set => SetProperty(value);
        }

        public bool? ElevatorCab
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public int? ExternalType
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public StateType? State
        {
            get => GetProperty<StateType?>();
            set => SetProperty(value);
        }

        public bool? ExternalDoor
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public int? SiteId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The connection (the server's site) the door's controller is on.
        /// </summary>
        public int ConnectionId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
    }
}
