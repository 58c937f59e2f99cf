namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int ParentId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string AlarmOnDotl
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string AlarmOnDotlDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string AlarmRelayTemporarily
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BmpInputAlarm
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BmpShuntEntryDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BmpShuntWhenDisarm
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BmpShuntExitDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BypassUnlockWhenArmed
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtAlarmRelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtDoorArmState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayAccessDenied
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayAccessGranted
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayBadAccessLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayCardState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayCardTrace
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayDoorForced
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayDoorOpenTooLong
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayDoorStillOpen
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayDuress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CtRelayExtendedAccess
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DeniedArmRequestOnState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DoorLockMode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DoorOpenReading
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DoorUnlockReading
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public DoorTypes? DoorAccess
        {
            get => GetProperty<DoorTypes?>();
            set => SetProperty(value);
        }

        public bool ElevatorCab
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string EntryDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ExitDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ExtendedDelayBeforeLock
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string RequiredSecondCardSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ExtendedOpenTime
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ExtendedUnlockTime
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkAlarmRelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkDoorContactSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkArmRequestInput
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkArmRequestSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ArmingAccessLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int FkDataDoorContact
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string FkDoorArmState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkElevatorGroup1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkElevatorGroup2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkElevatorUnlock1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkElevatorUnlock2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkInputAlarmSystemArm
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkInputPostpone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkInterlockContact
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EnableDuress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkInterlockSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkKeypadPoundKey
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkKeypadStartKey
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkPostponeSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayAccessDenied
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayAccessGranted
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayArmRequest
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayBadAccessLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayCardState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayCardTrace
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayDisarmRequest
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayLockingDevice
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkAccessLevelPostPone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkKeyPadSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayDoorForced
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkPanelPartition
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayDoorOpenTooLong
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayDoorStillOpen
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayDuress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayExtendedAccess
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayInputState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkRelayPostpone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int FkRexContact
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string FkRexSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkBypassPrimaryRexMessageSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkBypassSecondaryRexMessageSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkBypassPrimaryRexMessageScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkBypassSecondaryRexMessageScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int GraphicId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string KeypadCodeArmRequest
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string KeypadCodePostpone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string PostponeOrDisarmAccessLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public KTTypes? KtType
        {
            get => GetProperty<KTTypes?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Not in the door record that GetAsync reads; stays null there.
        /// </summary>
        public bool? ExternalDoor
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string Comment
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LockDoorArmRequest
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OnAccess
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OnRex
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OpenTime
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ReaderKeypad
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ScheduleCardAndNip
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string RelayWorkWhenArm
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string RexRestartPrimary
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string RexRestartSecondary
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkAccessLevelArmRequest
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int FkSecondaryRexContact
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string FkSecondaryRexSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryUnlockOnRex
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ShuntInputDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ShuntInputUnlock
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string TimeAndAttendance
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UnlockDeviceNotSupervised
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UnlockSchedulesAccessGranted
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UnlockOnAccessDoorOpened
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UnlockScheduleAccessGranted
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UnlockGracePeriod
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EnableMultiSwipe
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UnlockOnRex
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkDoubleTripleSwipeSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? FkUnlockSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string UnlockTime
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DoubleSwipeAction
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DoubleSwipeActionTempoDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkDoubleSwipeActionRelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DoubleSwipeRelockOnAccess
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string TripleSwipeActionTempoDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkTripleSwipeActionRelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string TripleSwipeRelockOnAccess
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string TripleSwipeAction
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int VideoViewId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string WaitAccessArmRequest
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string WaitValidAccessPostpone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool Defined
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public string FkArmRequestScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkDoorContactScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkDoubleTripleSwipeScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkElevatorUnlock1ScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkElevatorUnlock2ScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkInterlockScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkKeypadScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkPostponeScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkrexScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkSecondaryRexScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? FkUnlockScheduleAllowExtended
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string FkWaitSecondCardScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
