/*
 * Full configuration of one door, much wider than DoorFieldModel or DoorItemModel: timing, relays,
 * schedules, keypad, elevator, arming, postpone, swipe actions and external lock settings, each
 * value kept in the inherited property store. Types must be read property by property: references
 * named Fk are sometimes int, sometimes int? and often string; many yes/no options are strings;
 * open and unlock times are TimeSpan but several delays are text. The class checks nothing, so a
 * caller that edits one group, such as a swipe action with its relay, delay and schedule, keeps
 * that group consistent itself.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// There is no constructor, validation or derived property here, so this class enforces no
    /// range, order or link between its values.
    /// </summary>
    public class DoorModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ParentId is a plain int, so the model cannot show a missing parent as null; any sentinel
        /// value is the caller's choice.
        /// </summary>
        public int ParentId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// AlarmOnDotl is a bool while its delay is TimeSpan?, so the flag can be true with no
        /// delay set; nothing here rejects that pair.
        /// </summary>
        public bool AlarmOnDotl
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public TimeSpan? AlarmOnDotlDelay
        {
            get => GetProperty<TimeSpan?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Like many options below, this is a string rather than a bool, so any text is accepted
        /// and its meaning is set by the code that fills it.
        /// </summary>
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

        /// <summary>
        /// The Ct properties mirror Fk properties further down (CtRelayDoorForced beside
        /// FkRelayDoorForced, CtAlarmRelay beside FkAlarmRelay and so on); both halves are strings
        /// and nothing ties each pair together.
        /// </summary>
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

        /// <summary>
        /// Spelled OpenTooLong, whereas DoorFieldModel has RelayDoorOpendTooLongId, so copying by
        /// name between the two classes misses this pair.
        /// </summary>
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

        /// <summary>
        /// DeniedArmRequestOnState is text, not an enum or bool.
        /// </summary>
        public string DeniedArmRequestOnState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DoorLockMode is a nullable enum, so null is a separate case from the zero member of
        /// DoorLockModes.
        /// </summary>
        public DoorLockModes? DoorLockMode
        {
            get => GetProperty<DoorLockModes?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DoorOpenReading and DoorUnlockReading are strings, so no type check applies to what is
        /// stored.
        /// </summary>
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

        /// <summary>
        /// DoorAccess is DoorTypes? as in DoorFieldModel, while DoorItemModel.DoorType is a plain
        /// DoorTypes, so a null here needs a default before it is copied there.
        /// </summary>
        public DoorTypes? DoorAccess
        {
            get => GetProperty<DoorTypes?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ElevatorCab is a plain bool, while DoorFieldModel.ElevatorCab and
        /// DoorFeaturesModel.IsElevatorCab are bool?, so a null coming from them needs a chosen
        /// value.
        /// </summary>
        public bool ElevatorCab
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// EntryDelay, ExitDelay and ExtendedDelayBeforeLock are text, unlike OpenTime and
        /// UnlockTime, so they must be parsed before any time arithmetic.
        /// </summary>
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

        /// <summary>
        /// RequiredSecondCardSchedule is a string even though most schedule references here are
        /// int?.
        /// </summary>
        public string RequiredSecondCardSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ExtendedOpenTime and ExtendedUnlockTime are non-nullable TimeSpan, so they always hold a
        /// duration, TimeSpan.Zero included, and cannot express a missing value.
        /// </summary>
        public TimeSpan ExtendedOpenTime
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        public TimeSpan ExtendedUnlockTime
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkAlarmRelay is a string, while DoorFieldModel.AlarmRelayId is int?, so values need
        /// conversion in each direction.
        /// </summary>
        public string FkAlarmRelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkDoorContactSchedule and the arm request input and schedule are int? ids and can be
        /// null; FkDoorContactScheduleAllowExtended, further down, is a string.
        /// </summary>
        public int? FkDoorContactSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkArmRequestInput
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkArmRequestSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ArmingAccessLevel is a string, while FkAccessLevelArmRequest further down is int?; the
        /// two are stored independently.
        /// </summary>
        public string ArmingAccessLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkDataDoorContact is a plain int, unlike the int? in DoorConfigModel, so it always holds
        /// a number and a null from there must be mapped first.
        /// </summary>
        public int FkDataDoorContact
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkDoorArmState is a string, while DoorFieldModel.DoorArmStateId is int?.
        /// </summary>
        public string FkDoorArmState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The elevator group and unlock references come in numbered pairs, 1 and 2, each int? and
        /// each set on its own; the unlock pair has string ScheduleAllowExtended counterparts
        /// further down.
        /// </summary>
        public int? FkElevatorGroup1
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkElevatorGroup2
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkElevatorUnlock1
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkElevatorUnlock2
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkInputAlarmSystemArm and FkInputPostpone are string references, unlike the int?
        /// FkArmRequestInput.
        /// </summary>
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

        /// <summary>
        /// Interlock contact and schedule are strings; FkInterlockScheduleAllowExtended further
        /// down is a string too.
        /// </summary>
        public string FkInterlockContact
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// EnableDuress is a string, not a bool, placed between the interlock settings.
        /// </summary>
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

        /// <summary>
        /// FkKeypadPoundKey and FkKeypadStartKey are strings, while DoorFieldModel has
        /// KeypadPoundKeyId and KeypadStarKeyId as int?; note Start here against Star there.
        /// </summary>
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

        /// <summary>
        /// The FkRelay references from here to FkRelayPostpone are strings, except
        /// FkRelayLockingDevice, which is int?.
        /// </summary>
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

        /// <summary>
        /// FkRelayLockingDevice is the one FkRelay reference typed int?, matching
        /// DoorFieldModel.RelayLockingDeviceId.
        /// </summary>
        public int? FkRelayLockingDevice
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkAccessLevelPostPone is a string, with a capital P in PostPone, while
        /// FkAccessLevelArmRequest is int?.
        /// </summary>
        public string FkAccessLevelPostPone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkKeyPadSchedule is int? and spelled KeyPad, while FkKeypadScheduleAllowExtended is a
        /// string spelled Keypad.
        /// </summary>
        public int? FkKeyPadSchedule
        {
            get => GetProperty<int?>();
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

        /// <summary>
        /// FkRexContact and FkSecondaryRexContact are plain ints, so both always hold a number;
        /// their schedules FkRexSchedule and FkSecondaryRexSchedule are int?.
        /// </summary>
        public int FkRexContact
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int? FkRexSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The primary and secondary bypass Rex message schedules are int?, and each has a string
        /// AllowExtended companion right after.
        /// </summary>
        public int? FkBypassPrimaryRexMessageSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkBypassSecondaryRexMessageSchedule
        {
            get => GetProperty<int?>();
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

        /// <summary>
        /// Graphic and VideoView are optional int? values.
        /// </summary>
        public int? Graphic
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// KeypadCodeArmRequest is int?, but KeypadCodePostpone is a string, so the two codes are
        /// typed differently despite the parallel names.
        /// </summary>
        public int? KeypadCodeArmRequest
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string KeypadCodePostpone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// PostponeOrDisarmAccessLevel is a string, like FkAccessLevelPostPone.
        /// </summary>
        public string PostponeOrDisarmAccessLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// KtType is KTTypes?, the same type as DoorFieldModel.KtType.
        /// </summary>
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

        /// <summary>
        /// The external lock system of the door (0 or none: none; 39: a Salto PPD door).
        /// </summary>
        public int? ExternalType
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ExternalConfig is free text; nothing in this class parses it or checks it against
        /// ExternalType.
        /// </summary>
        public string ExternalConfig
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// SaltoDBDoor holds a nested model object, so copying a DoorModel by assigning this
        /// property shares that object rather than duplicating it.
        /// </summary>
        public SaltoDBDoorModel SaltoDBDoor
        {
            get => GetProperty<SaltoDBDoorModel>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Not in the door record that GetAsync reads; stays null there.
        /// </summary>
        public bool? ReadMiFareCard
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

        /// <summary>
        /// OnAccess and OnRex are strings.
        /// </summary>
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

        /// <summary>
        /// OpenTime and UnlockTime are non-nullable TimeSpan values, unlike the text delays above.
        /// </summary>
        public TimeSpan OpenTime
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        /// <summary>
        /// PrimaryName and SecondaryName sit apart in the class but form the same pair
        /// DoorItemModel and DoorControllerModel carry.
        /// </summary>
        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? ReaderKeypad
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ScheduleCardAndNip is a string despite naming a schedule.
        /// </summary>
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

        /// <summary>
        /// RexRestartPrimary and RexRestartSecondary are separate strings.
        /// </summary>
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

        /// <summary>
        /// FkAccessLevelArmRequest is int?, unlike the string ArmingAccessLevel; both exist and are
        /// set separately.
        /// </summary>
        public int? FkAccessLevelArmRequest
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int FkSecondaryRexContact
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int? FkSecondaryRexSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// SecondaryUnlockOnRex and UnlockOnRex are separate strings; UnlockOnRex carries no
        /// Primary prefix.
        /// </summary>
        public string SecondaryUnlockOnRex
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ShuntInputDelay and ShuntInputUnlock are strings.
        /// </summary>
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

        /// <summary>
        /// TimeAndAttendance is a string here, while DoorFeaturesModel.IsTimeAndAttendance is
        /// bool?, so moving the value needs a conversion.
        /// </summary>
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

        /// <summary>
        /// UnlockSchedulesAccessGranted (string, with an s) and UnlockScheduleAccessGranted (bool?,
        /// below) are two different properties whose names differ by one letter; check which one is
        /// meant.
        /// </summary>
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

        public bool? UnlockScheduleAccessGranted
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// UnlockGracePeriod is text, not a TimeSpan.
        /// </summary>
        public string UnlockGracePeriod
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// EnableMultiSwipe is bool?, while the double- and triple-swipe settings below keep their
        /// own action, delay, relay and relock values; nothing here clears them when this is false
        /// or null.
        /// </summary>
        public bool? EnableMultiSwipe
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string UnlockOnRex
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkDoubleTripleSwipeSchedule is a single int? schedule named for both the double and
        /// triple swipe settings.
        /// </summary>
        public int? FkDoubleTripleSwipeSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkUnlockSchedule is int?, and FkUnlockScheduleAllowExtended at the end is bool?, the
        /// only AllowExtended value that is not a string.
        /// </summary>
        public int? FkUnlockSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public TimeSpan UnlockTime
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The property has the same name as its enum type DoubleSwipeAction, which C# allows;
        /// inside this class the name resolves to either, depending on context.
        /// </summary>
        public DoubleSwipeAction DoubleSwipeAction
        {
            get => GetProperty<DoubleSwipeAction>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DoubleSwipeActionTempoDelay is a non-nullable TimeSpan, so it holds a duration even when
        /// no double swipe action is configured.
        /// </summary>
        public TimeSpan DoubleSwipeActionTempoDelay
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        /// <summary>
        /// FkDoubleSwipeActionRelay is int?, matching DoorFieldModel.DoubleSwipeActionRelayId.
        /// </summary>
        public int? FkDoubleSwipeActionRelay
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DoubleSwipeRelockOnAccess is a string, not a bool.
        /// </summary>
        public string DoubleSwipeRelockOnAccess
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The triple swipe group lists delay, relay and relock before the action, the reverse of
        /// the double swipe group; types match their double swipe counterparts.
        /// </summary>
        public TimeSpan TripleSwipeActionTempoDelay
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        public int? FkTripleSwipeActionRelay
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string TripleSwipeRelockOnAccess
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// TripleSwipeAction, like DoubleSwipeAction, shares its name with its enum type.
        /// </summary>
        public TripleSwipeAction TripleSwipeAction
        {
            get => GetProperty<TripleSwipeAction>();
            set => SetProperty(value);
        }

        public int? VideoView
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// WaitAccessArmRequest and WaitValidAccessPostpone are strings.
        /// </summary>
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

        /// <summary>
        /// State is non-nullable StateType here, while DoorFieldModel.State is StateType?, so a
        /// null there needs a chosen value before it is copied.
        /// </summary>
        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Each AllowExtended string names, by its prefix, a schedule reference elsewhere in the
        /// class (FkArmRequestSchedule, FkDoorContactSchedule, FkDoubleTripleSwipeSchedule and so
        /// on); the values are stored apart and nothing checks them against each other.
        /// </summary>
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

        /// <summary>
        /// Spelled Fkrex with a lower-case r, unlike FkRexSchedule, so case-sensitive name matching
        /// will not pair them.
        /// </summary>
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

        /// <summary>
        /// FkWaitSecondCardScheduleAllowExtended is a string like most of this group.
        /// </summary>
        public string FkWaitSecondCardScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
