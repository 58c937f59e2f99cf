/*
 * Holds one elevator record, and every member reads and writes through the base class's
 * GetProperty and SetProperty rather than through backing fields. Id, ControllerId, Component and
 * CommissioningState are not declared nullable. Every other non-string member is nullable, so an
 * absent value can be told apart from zero or false. The extra members correspond to the names
 * that ElevatorExtraFieldType.ToStringArray emits, though those names often differ from the
 * property names.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators
{
    public class ElevatorFieldModel : ModelBase
    {
        #region [ Properties ]

        /// <summary>
        /// A plain int, so it always holds a value rather than null; ToStringArray emits no name
        /// for it.
        /// </summary>
        public int Id
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A plain int, unlike the other id members, even though the ControllerId flag requests it
        /// under the name "FKParent".
        /// </summary>
        public int ControllerId
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }

        public ComponentType Component
        {
            get { return GetProperty<ComponentType>(); }
            set { SetProperty(value); }
        }

        public string Description
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Description1
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Description2
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A non-nullable enum, although it is requested through its own CommissioningState flag
        /// like the nullable members.
        /// </summary>
        public CommissioningStates CommissioningState
        {
            get { return GetProperty<CommissioningStates>(); }
            set { SetProperty(value); }
        }

        public string Status
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// ToStringArray emits "Info3", not "DoorNumber", for this member's flag.
        /// </summary>
        public int? DoorNumber
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Nullable here, while EnrollmentModel declares KtType as a non-nullable KTTypes.
        /// </summary>
        public KTTypes? KtType
        {
            get { return GetProperty<KTTypes?>(); }
            set { SetProperty(value); }
        }

        public KtSubTypes? SubType
        {
            get { return GetProperty<KtSubTypes?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// RexContactId and DoorContactId are requested as "FkRexContact" and "FkDataDoorContact".
        /// </summary>
        public int? RexContactId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DoorContactId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Three-state: null, true or false. It is requested under the same name, "ElevatorCab".
        /// </summary>
        public bool? ElevatorCab
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The two unlock/group pairs map to "FkElevatorUnlock1"/"FkElevatorGroup1" and
        /// "FkElevatorUnlock2"/"FkElevatorGroup2", and each of the four has its own flag.
        /// </summary>
        public int? ElevatorUnlock1Id
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ElevatorGroup1Id
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ElevatorUnlock2Id
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ElevatorGroup2Id
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// This member and those following it through TripleSwipeActionRelayId are the 21
        /// references that the single Relays flag requests together. Each one's requested name is
        /// the property name with an "Fk" prefix and without the "Id" suffix.
        /// </summary>
        public int? RelayDoorForcedId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Spelled "Opend", the same as the "FkRelayDoorOpendTooLong" field name emitted for the
        /// Relays flag.
        /// </summary>
        public int? RelayDoorOpendTooLongId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayDoorStillOpenId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayAccessGrantedId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayCardTraceId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayCardStateId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayBadAccessLevelId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayAccessDeniedId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayDuressId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayExtendedAccessId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? AlarmRelayId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayInputStateId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayArmRequestId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayPostponeId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayDisarmRequestId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Belongs to the Relays group even though its name lacks "Relay".
        /// </summary>
        public int? DoorArmStateId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? KeypadPoundKeyId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? KeypadStarKeyId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? RelayLockingDeviceId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DoubleSwipeActionRelayId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? TripleSwipeActionRelayId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Requested as "Cluster" when the SiteId flag is set.
        /// </summary>
        public int? SiteId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        #endregion
    }
}
