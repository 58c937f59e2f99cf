/*
 * Maps a single door's settings to and from a `<Door>` XML element. Each nullable property binds
 * to one child element through `XmlElement`, alongside whatever `DataComponentDto` contributes.
 * Values take five shapes: `int?`, `string`, `BooleanXmlSerializable?`, `EnumSerializer<T>?` over
 * enums from the business models, and one plain `bool?`. On reading, any element missing from the
 * input leaves its property null. On writing, each property has a public `ShouldSerialize` method
 * that returns false while the property is null, so `XmlSerializer` omits that element and the
 * output holds only the fields that were assigned.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;

    /// <summary>
    /// `AnonymousType = true` keeps this type anonymous for schema purposes. `XmlRoot` fixes the
    /// document element as `&lt;Door&gt;` with an empty namespace, so serializing an instance
    /// directly yields `&lt;Door&gt;…&lt;/Door&gt;` with no `xmlns`. `IsNullable = false` means the
    /// root itself is never written with `xsi:nil`.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Door", Namespace = "", IsNullable = false)]
    public class DoorDto : DataComponentDto
    {
        /// <summary>
        /// `XmlSerializer` writes the base type's elements first, then this class's elements in
        /// declaration order. Moving a property therefore changes where its element appears in the
        /// output. Reading tolerates any element order because no `XmlElement` here sets `Order`.
        /// </summary>
        [XmlElement(ElementName = "ParentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// The `BooleanXmlSerializable` and `EnumSerializer` wrappers decide their own text form;
        /// this class only names the element. Keeping them nullable lets an unset field, left null
        /// and omitted on write, be told apart from one explicitly set to false.
        /// </summary>
        [XmlElement(ElementName = "AlarmOnDOTL")]
        public BooleanXmlSerializable? AlarmOnDOTL { get; set; }

        /// <summary>
        /// No `int?` here is range-checked. Zero, negative or very large values are written exactly
        /// as set. Element text that does not parse as an `int` makes deserialization of the whole
        /// `Door` fail rather than leaving this property null.
        /// </summary>
        [XmlElement(ElementName = "AlarmOnDOTLDelay")]
        public int? AlarmOnDOTLDelay { get; set; }

        /// <summary>
        /// The type argument picks which business-model enum the element maps to. The same wrapper
        /// is reused below with `AlarmPriorityCalls`, `DoorLockModes`, `DoorTypes`,
        /// `DoubleSwipeAction`, `KTTypes`, `TimeAndAttendances` and `TripleSwipeAction`, so
        /// changing an argument changes which values round-trip for that element.
        /// </summary>
        [XmlElement(ElementName = "AlarmRelayTemporarily")]
        public EnumSerializer<RelayActivationType>? AlarmRelayTemporarily { get; set; }

        [XmlElement(ElementName = "ArmingAccessLevel")]
        public int? ArmingAccessLevel { get; set; }

        /// <summary>
        /// The four `Bmp*` properties are plain strings. An empty string is not null, so it passes
        /// `ShouldSerializeBmpInputAlarm` and is written as an empty element; only null suppresses
        /// it.
        /// </summary>
        [XmlElement(ElementName = "BmpInputAlarm")]
        public string BmpInputAlarm { get; set; }

        [XmlElement(ElementName = "BmpShuntEntryDelay")]
        public string BmpShuntEntryDelay { get; set; }

        [XmlElement(ElementName = "BmpShuntWhenDisarm")]
        public string BmpShuntWhenDisarm { get; set; }

        [XmlElement(ElementName = "BmpShuntExitDelay")]
        public string BmpShuntExitDelay { get; set; }

        [XmlElement(ElementName = "BypassUnlockWhenArmed")]
        public BooleanXmlSerializable? BypassUnlockWhenArmed { get; set; }

        /// <summary>
        /// Free text goes through `XmlSerializer`'s usual character escaping on write. Any
        /// markup-like content round-trips as text, not as child elements.
        /// </summary>
        [XmlElement(ElementName = "Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// There are twelve `CT*` properties, all of type
        /// `EnumSerializer&lt;AlarmPriorityCalls&gt;`. Each one has an `FK*` `int?` property with
        /// the same suffix further down, for example `CTRelayDuress` and `FKRelayDuress`. Nothing
        /// in this class links the two, so setting one never sets, clears or checks the other.
        /// </summary>
        [XmlElement(ElementName = "CTAlarmRelay")]
        public EnumSerializer<AlarmPriorityCalls>? CTAlarmRelay { get; set; }

        [XmlElement(ElementName = "CTDoorArmState")]
        public EnumSerializer<AlarmPriorityCalls>? CTDoorArmState { get; set; }

        [XmlElement(ElementName = "CTRelayAccessDenied")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayAccessDenied { get; set; }

        [XmlElement(ElementName = "CTRelayAccessGranted")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayAccessGranted { get; set; }

        [XmlElement(ElementName = "CTRelayBadAccessLevel")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayBadAccessLevel { get; set; }

        [XmlElement(ElementName = "CTRelayCardState")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayCardState { get; set; }

        [XmlElement(ElementName = "CTRelayCardTrace")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayCardTrace { get; set; }

        [XmlElement(ElementName = "CTRelayDoorForced")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayDoorForced { get; set; }

        [XmlElement(ElementName = "CTRelayDoorOpenTooLong")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayDoorOpenTooLong { get; set; }

        [XmlElement(ElementName = "CTRelayDoorStillOpen")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayDoorStillOpen { get; set; }

        [XmlElement(ElementName = "CTRelayDuress")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayDuress { get; set; }

        [XmlElement(ElementName = "CTRelayExtendedAccess")]
        public EnumSerializer<AlarmPriorityCalls>? CTRelayExtendedAccess { get; set; }

        /// <summary>
        /// `Define` is a standalone flag. No other member of this class reads it or depends on its
        /// value.
        /// </summary>
        [XmlElement(ElementName = "Define")]
        public BooleanXmlSerializable? Define { get; set; }

        [XmlElement(ElementName = "DeniedArmRequestOnState")]
        public BooleanXmlSerializable? DeniedArmRequestOnState { get; set; }

        /// <summary>
        /// The element names `DoorLockMode` and `DoorAccess` differ from their enum type names
        /// (`DoorLockModes`, `DoorTypes`). The `ElementName` string, not the type, is what must
        /// match the XML.
        /// </summary>
        [XmlElement(ElementName = "DoorLockMode")]
        public EnumSerializer<DoorLockModes>? DoorLockMode { get; set; }

        [XmlElement(ElementName = "DoorOpenReading")]
        public BooleanXmlSerializable? DoorOpenReading { get; set; }

        [XmlElement(ElementName = "DoorUnlockReading")]
        public BooleanXmlSerializable? DoorUnlockReading { get; set; }

        [XmlElement(ElementName = "DoorAccess")]
        public EnumSerializer<DoorTypes>? DoorAccess { get; set; }

        /// <summary>
        /// This property shares its name with its enum type, as `TripleSwipeAction` does below. C#
        /// resolves the bare name by context, so inside this class `DoubleSwipeAction` can mean
        /// either the property or the type.
        /// </summary>
        [XmlElement(ElementName = "DoubleSwipeAction")]
        public EnumSerializer<DoubleSwipeAction>? DoubleSwipeAction { get; set; }

        /// <summary>
        /// `DoubleSwipeActionTempoDelay` and `DoubleSwipeRelockOnAccess` are serialized
        /// independently of `DoubleSwipeAction`. A delay is written even when the action itself is
        /// null, and the reverse also holds.
        /// </summary>
        [XmlElement(ElementName = "DoubleSwipeActionTempoDelay")]
        public int? DoubleSwipeActionTempoDelay { get; set; }

        [XmlElement(ElementName = "DoubleSwipeRelockOnAccess")]
        public BooleanXmlSerializable? DoubleSwipeRelockOnAccess { get; set; }

        [XmlElement(ElementName = "ElevatorCab")]
        public BooleanXmlSerializable? ElevatorCab { get; set; }

        [XmlElement(ElementName = "EnableDuress")]
        public BooleanXmlSerializable? EnableDuress { get; set; }

        [XmlElement(ElementName = "EnableMultiSwipe")]
        public BooleanXmlSerializable? EnableMultiSwipe { get; set; }

        /// <summary>
        /// `EntryDelay`, `ExitDelay` and the `Extended*` timings are separate elements. No ordering
        /// or relation between them is enforced here; for example, `ExitDelay` may be set smaller
        /// than `EntryDelay` and both are still written unchanged.
        /// </summary>
        [XmlElement(ElementName = "EntryDelay")]
        public int? EntryDelay { get; set; }

        [XmlElement(ElementName = "ExitDelay")]
        public int? ExitDelay { get; set; }

        [XmlElement(ElementName = "ExtendedDelayBeforeLock")]
        public int? ExtendedDelayBeforeLock { get; set; }

        [XmlElement(ElementName = "ExtendedOpenTime")]
        public int? ExtendedOpenTime { get; set; }

        [XmlElement(ElementName = "ExtendedUnlockTime")]
        public int? ExtendedUnlockTime { get; set; }

        /// <summary>
        /// XML element names are case-sensitive. The mixed prefixes in this block, `FK` on most and
        /// `Fk` on `FkPanelPartition` and `FkAccessLevelPostPone`, must stay exactly as written.
        /// Making them consistent would stop the affected elements from binding on read and would
        /// rename them on write.
        /// </summary>
        [XmlElement(ElementName = "FKAlarmRelay")]
        public int? FKAlarmRelay { get; set; }

        [XmlElement(ElementName = "FKAccessLevelArmRequest")]
        public int? FKAccessLevelArmRequest { get; set; }

        [XmlElement(ElementName = "FkPanelPartition")]
        public int? FkPanelPartition { get; set; }

        [XmlElement(ElementName = "FkAccessLevelPostPone")]
        public int? FkAccessLevelPostPone { get; set; }

        [XmlElement(ElementName = "FKArmRequestInput")]
        public int? FKArmRequestInput { get; set; }

        [XmlElement(ElementName = "FKArmRequestSchedule")]
        public int? FKArmRequestSchedule { get; set; }

        /// <summary>
        /// Each `*ScheduleAllowExtended` flag is its own element next to the matching schedule
        /// integer. Either can be present without the other, and neither is cleared when the other
        /// is set to null.
        /// </summary>
        [XmlElement(ElementName = "FKArmRequestScheduleAllowExtended")]
        public BooleanXmlSerializable? FKArmRequestScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKDataDoorContact")]
        public int? FKDataDoorContact { get; set; }

        [XmlElement(ElementName = "FKDoorContactSchedule")]
        public int? FKDoorContactSchedule { get; set; }

        [XmlElement(ElementName = "FKDoorContactScheduleAllowExtended")]
        public BooleanXmlSerializable? FKDoorContactScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKDoorArmState")]
        public int? FKDoorArmState { get; set; }

        [XmlElement(ElementName = "FKDoubleSwipeActionRelay")]
        public int? FKDoubleSwipeActionRelay { get; set; }

        [XmlElement(ElementName = "FKDoubleTripleSwipeSchedule")]
        public int? FKDoubleTripleSwipeSchedule { get; set; }

        [XmlElement(ElementName = "FKDoubleTripleSwipeScheduleAllowExtended")]
        public BooleanXmlSerializable? FKDoubleTripleSwipeScheduleAllowExtended { get; set; }

        /// <summary>
        /// The numbered elevator fields (group 1/2, unlock 1/2 and their `AllowExtended` flags) are
        /// six independent elements. Nothing here requires set 2 to be absent when set 1 is absent.
        /// </summary>
        [XmlElement(ElementName = "FKElevatorGroup1")]
        public int? FKElevatorGroup1 { get; set; }

        [XmlElement(ElementName = "FKElevatorGroup2")]
        public int? FKElevatorGroup2 { get; set; }

        [XmlElement(ElementName = "FKElevatorUnlock1")]
        public int? FKElevatorUnlock1 { get; set; }

        [XmlElement(ElementName = "FKElevatorUnlock1ScheduleAllowExtended")]
        public BooleanXmlSerializable? FKElevatorUnlock1ScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKElevatorUnlock2")]
        public int? FKElevatorUnlock2 { get; set; }

        [XmlElement(ElementName = "FKElevatorUnlock2ScheduleAllowExtended")]
        public BooleanXmlSerializable? FKElevatorUnlock2ScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKInputAlarmSystemArm")]
        public int? FKInputAlarmSystemArm { get; set; }

        [XmlElement(ElementName = "FKInputPostpone")]
        public int? FKInputPostpone { get; set; }

        [XmlElement(ElementName = "FKInterlockContact")]
        public int? FKInterlockContact { get; set; }

        [XmlElement(ElementName = "FKInterlockSchedule")]
        public int? FKInterlockSchedule { get; set; }

        [XmlElement(ElementName = "FKInterlockScheduleAllowExtended")]
        public BooleanXmlSerializable? FKInterlockScheduleAllowExtended { get; set; }

        /// <summary>
        /// The keypad-related integers are written only when set. Their allowed values are not
        /// checked in this class.
        /// </summary>
        [XmlElement(ElementName = "FKKeypadPoundKey")]
        public int? FKKeypadPoundKey { get; set; }

        [XmlElement(ElementName = "FKKeypadStartKey")]
        public int? FKKeypadStartKey { get; set; }

        [XmlElement(ElementName = "FKKeypadSchedule")]
        public int? FKKeypadSchedule { get; set; }

        [XmlElement(ElementName = "FKKeypadScheduleAllowExtended")]
        public BooleanXmlSerializable? FKKeypadScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKPostponeSchedule")]
        public int? FKPostponeSchedule { get; set; }

        [XmlElement(ElementName = "FKPostponeScheduleAllowExtended")]
        public BooleanXmlSerializable? FKPostponeScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKRelayAccessDenied")]
        public int? FKRelayAccessDenied { get; set; }

        [XmlElement(ElementName = "FKRelayAccessGranted")]
        public int? FKRelayAccessGranted { get; set; }

        [XmlElement(ElementName = "FKRelayArmRequest")]
        public int? FKRelayArmRequest { get; set; }

        [XmlElement(ElementName = "FKRelayBadAccessLevel")]
        public int? FKRelayBadAccessLevel { get; set; }

        [XmlElement(ElementName = "FKRelayCardState")]
        public int? FKRelayCardState { get; set; }

        [XmlElement(ElementName = "FKRelayCardTrace")]
        public int? FKRelayCardTrace { get; set; }

        [XmlElement(ElementName = "FKRelayDisarmRequest")]
        public int? FKRelayDisarmRequest { get; set; }

        [XmlElement(ElementName = "FKRelayDoorForced")]
        public int? FKRelayDoorForced { get; set; }

        [XmlElement(ElementName = "FKRelayDoorOpenTooLong")]
        public int? FKRelayDoorOpenTooLong { get; set; }

        [XmlElement(ElementName = "FKRelayDoorStillOpen")]
        public int? FKRelayDoorStillOpen { get; set; }

        [XmlElement(ElementName = "FKRelayDuress")]
        public int? FKRelayDuress { get; set; }

        [XmlElement(ElementName = "FKRelayExtendedAccess")]
        public int? FKRelayExtendedAccess { get; set; }

        [XmlElement(ElementName = "FKRelayInputState")]
        public int? FKRelayInputState { get; set; }

        [XmlElement(ElementName = "FKRelayPostpone")]
        public int? FKRelayPostpone { get; set; }

        /// <summary>
        /// The primary and secondary `REX` fields form two parallel groups. The secondary
        /// `AllowExtended` element spells `Rex` in mixed case while its siblings use `REX`; that
        /// spelling is part of the element name and must be kept.
        /// </summary>
        [XmlElement(ElementName = "FKREXContact")]
        public int? FKREXContact { get; set; }

        [XmlElement(ElementName = "FKREXSchedule")]
        public int? FKREXSchedule { get; set; }

        [XmlElement(ElementName = "FKREXScheduleAllowExtended")]
        public BooleanXmlSerializable? FKREXScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKSecondaryREXContact")]
        public int? FKSecondaryREXContact { get; set; }

        [XmlElement(ElementName = "FKSecondaryREXSchedule")]
        public int? FKSecondaryREXSchedule { get; set; }

        [XmlElement(ElementName = "FKSecondaryRexScheduleAllowExtended")]
        public BooleanXmlSerializable? FKSecondaryRexScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKTripleSwipeActionRelay")]
        public int? FKTripleSwipeActionRelay { get; set; }

        [XmlElement(ElementName = "FKUnlockSchedule")]
        public int? FKUnlockSchedule { get; set; }

        [XmlElement(ElementName = "FKUnlockScheduleAllowExtended")]
        public BooleanXmlSerializable? FKUnlockScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FKWaitSecondCardSchedule")]
        public int? FKWaitSecondCardSchedule { get; set; }

        [XmlElement(ElementName = "FKWaitSecondCardScheduleAllowExtended")]
        public BooleanXmlSerializable? FKWaitSecondCardScheduleAllowExtended { get; set; }
        
        /// <summary>
        /// `Graphic` and `VideoView` are plain integers with the same null-means-omit rule as every
        /// other `int?` here.
        /// </summary>
        [XmlElement(ElementName = "Graphic")]
        public int? Graphic { get; set; }

        [XmlElement(ElementName = "KeypadCodeArmRequest")]
        public int? KeypadCodeArmRequest { get; set; }

        [XmlElement(ElementName = "KeypadCodePostpone")]
        public int? KeypadCodePostpone { get; set; }

        /// <summary>
        /// `KTType`'s element name matches the property, while the enum type is the plural
        /// `KTTypes`.
        /// </summary>
        [XmlElement(ElementName = "KTType")]
        public EnumSerializer<KTTypes>? KTType { get; set; }

        [XmlElement(ElementName = "LockDoorArmRequest")]
        public BooleanXmlSerializable? LockDoorArmRequest { get; set; }

        [XmlElement(ElementName = "OnAccess")]
        public BooleanXmlSerializable? OnAccess { get; set; }

        [XmlElement(ElementName = "OnREX")]
        public BooleanXmlSerializable? OnREX { get; set; }

        [XmlElement(ElementName = "OpenTime")]
        public int? OpenTime { get; set; }

        [XmlElement(ElementName = "PostponeOrDisarmAccessLevel")]
        public int? PostponeOrDisarmAccessLevel { get; set; }

        /// <summary>
        /// `PrimaryName` and `SecondaryName` are independent strings. Setting `SecondaryName` does
        /// not require `PrimaryName`, and an empty string is still written.
        /// </summary>
        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "ReaderKeypad")]
        public int? ReaderKeypad { get; set; }

        [XmlElement(ElementName = "RelayWorkWhenArm")]
        public BooleanXmlSerializable? RelayWorkWhenArm { get; set; }

        [XmlElement(ElementName = "RequiredSecondCardSchedule")]
        public int? RequiredSecondCardSchedule { get; set; }

        [XmlElement(ElementName = "REXRestartPrimary")]
        public BooleanXmlSerializable? REXRestartPrimary { get; set; }

        [XmlElement(ElementName = "REXRestartSecondary")]
        public BooleanXmlSerializable? REXRestartSecondary { get; set; }

        /// <summary>
        /// `ScheduleCardAndNip` and `RequiredSecondCardSchedule` are plain integers, unlike the
        /// `FK*` schedules above, which come with an `AllowExtended` companion flag.
        /// </summary>
        [XmlElement(ElementName = "ScheduleCardAndNip")]
        public int? ScheduleCardAndNip { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement(ElementName = "SecondaryUnlockOnREX")]
        public BooleanXmlSerializable? SecondaryUnlockOnREX { get; set; }

        [XmlElement(ElementName = "ShuntInputDelay")]
        public int? ShuntInputDelay { get; set; }

        [XmlElement(ElementName = "ShuntInputUnlock")]
        public int? ShuntInputUnlock { get; set; }

        [XmlElement(ElementName = "TimeAndAttendance")]
        public EnumSerializer<TimeAndAttendances>? TimeAndAttendance { get; set; }

        [XmlElement(ElementName = "TripleSwipeAction")]
        public EnumSerializer<TripleSwipeAction>? TripleSwipeAction { get; set; }

        [XmlElement(ElementName = "TripleSwipeActionTempoDelay")]
        public int? TripleSwipeActionTempoDelay { get; set; }

        [XmlElement(ElementName = "TripleSwipeRelockOnAccess")]
        public BooleanXmlSerializable? TripleSwipeRelockOnAccess { get; set; }

        [XmlElement(ElementName = "UnlockDeviceNotSupervised")]
        public BooleanXmlSerializable? UnlockDeviceNotSupervised { get; set; }

        [XmlElement(ElementName = "UnlockOnREX")]
        public BooleanXmlSerializable? UnlockOnREX { get; set; }

        [XmlElement(ElementName = "UnlockScheduleAccessGranted")]
        public BooleanXmlSerializable? UnlockScheduleAccessGranted { get; set; }

        [XmlElement(ElementName = "UnlockTime")]
        public int? UnlockTime { get; set; }

        [XmlElement(ElementName = "UnlockOnAccessDoorOpened")]
        public BooleanXmlSerializable? UnlockOnAccessDoorOpened { get; set; }

        [XmlElement(ElementName = "VideoView")]
        public int? VideoView { get; set; }

        [XmlElement(ElementName = "WaitAccessArmRequest")]
        public BooleanXmlSerializable? WaitAccessArmRequest { get; set; }

        [XmlElement(ElementName = "WaitValidAccessPostpone")]
        public BooleanXmlSerializable? WaitValidAccessPostpone { get; set; }

        /// <summary>
        /// `SIACode` is an unvalidated string. Any text, including an empty string, is written as
        /// given.
        /// </summary>
        [XmlElement(ElementName = "SIACode")]
        public string SIACode { get; set; }

        /// <summary>
        /// `AccessLevelScheduleAllowExtended` and the two bypass message schedules follow the `Fk`
        /// mixed-case spelling in both element and property names. Their `ShouldSerialize` methods
        /// below use the same casing.
        /// </summary>
        [XmlElement(ElementName = "AccessLevelScheduleAllowExtended")]
        public BooleanXmlSerializable? AccessLevelScheduleAllowExtended { get; set; }
        
        [XmlElement(ElementName = "FkBypassPrimaryRexMessageSchedule")]
        public int? FkBypassPrimaryRexMessageSchedule { get; set; }

        [XmlElement(ElementName = "FkBypassPrimaryRexMessageScheduleAllowExtended")]
        public BooleanXmlSerializable? FkBypassPrimaryRexMessageScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "FkBypassSecondaryRexMessageSchedule")]
        public int? FkBypassSecondaryRexMessageSchedule { get; set; }

        [XmlElement(ElementName = "FkBypassSecondaryRexMessageScheduleAllowExtended")]
        public BooleanXmlSerializable? FkBypassSecondaryRexMessageScheduleAllowExtended { get; set; }

        /// <summary>
        /// `UnlockGracePeriod` and `FkRelayLockingDevice` are plain `int?` elements with the usual
        /// omit-when-null rule.
        /// </summary>
        [XmlElement(ElementName = "UnlockGracePeriod")]
        public int? UnlockGracePeriod { get; set; }

        [XmlElement(ElementName = "FkRelayLockingDevice")]
        public int? FkRelayLockingDevice { get; set; }

        /// <summary>
        /// `ExternalDoor` is a plain `bool?` rather than `BooleanXmlSerializable`. Its text follows
        /// `XmlSerializer`'s built-in boolean handling instead of the wrapper's, so changing its
        /// type changes how the element is read and written.
        /// </summary>
        [XmlElement(ElementName = "ExternalDoor")]
        public bool? ExternalDoor { get; set; }

        /// <summary>
        /// The external door strings and device id are written only when set. No consistency
        /// between `ExternalDoor` and these fields is enforced.
        /// </summary>
        [XmlElement(ElementName = "ExternalDoorDescription")]
        public string ExternalDoorDescription { get; set; }

        [XmlElement(ElementName = "ExternalDoorDeviceID")]
        public int? ExternalDoorDeviceID { get; set; }

        [XmlElement(ElementName = "ExternalDoorDeviceIDDescription")]
        public string ExternalDoorDeviceIDDescription { get; set; }

        /// <summary>
        /// `XmlSerializer` looks for a public `bool ShouldSerialize{PropertyName}()` and omits the
        /// element when it returns false. The name must match the property exactly, or the method
        /// is ignored. Without it, a null `int?` marked `XmlElement` would be written as an element
        /// carrying `xsi:nil="true"`. With it, the element is left out, so only `ParentId = 5`
        /// gives `&lt;ParentId&gt;5&lt;/ParentId&gt;`.
        /// </summary>
        public bool ShouldSerializeParentId()
        {
            return ParentId != null;
        }

        public bool ShouldSerializeAlarmOnDOTL()
        {
            return AlarmOnDOTL != null;
        }

        public bool ShouldSerializeAlarmOnDOTLDelay()
        {
            // Only null suppresses the element. `AlarmOnDOTLDelay = 0` still produces
            // `<AlarmOnDOTLDelay>0</AlarmOnDOTLDelay>`, so a caller who wants the field dropped
            // must set it to null, not to zero.
            return AlarmOnDOTLDelay != null;
        }

        public bool ShouldSerializeAlarmRelayTemporarily()
        {
            return AlarmRelayTemporarily != null;
        }

        public bool ShouldSerializeArmingAccessLevel()
        {
            return ArmingAccessLevel != null;
        }

        /// <summary>
        /// `XmlSerializer` already skips null strings by default, but this check keeps the string
        /// fields on the same rule as the nullable value types. An empty `BmpInputAlarm` returns
        /// true here.
        /// </summary>
        public bool ShouldSerializeBmpInputAlarm()
        {
            return BmpInputAlarm != null;
        }

        public bool ShouldSerializeBmpShuntEntryDelay()
        {
            return BmpShuntEntryDelay != null;
        }

        public bool ShouldSerializeBmpShuntWhenDisarm()
        {
            return BmpShuntWhenDisarm != null;
        }

        public bool ShouldSerializeBmpShuntExitDelay()
        {
            return BmpShuntExitDelay != null;
        }

        public bool ShouldSerializeBypassUnlockWhenArmed()
        {
            return BypassUnlockWhenArmed != null;
        }

        /// <summary>
        /// These methods run only during serialization. Deserializing a `Door` never calls them, so
        /// an element present in the input is always read into its property regardless of what they
        /// would return.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }

        /// <summary>
        /// For the wrapped enum fields, the check is on the wrapper itself, not on the enum value
        /// inside it. A wrapper holding any value, including an enum's first member, is written.
        /// </summary>
        public bool ShouldSerializeCTAlarmRelay()
        {
            return CTAlarmRelay != null;
        }

        public bool ShouldSerializeCTDoorArmState()
        {
            return CTDoorArmState != null;
        }

        public bool ShouldSerializeCTRelayAccessDenied()
        {
            return CTRelayAccessDenied != null;
        }

        public bool ShouldSerializeCTRelayAccessGranted()
        {
            return CTRelayAccessGranted != null;
        }

        public bool ShouldSerializeCTRelayBadAccessLevel()
        {
            return CTRelayBadAccessLevel != null;
        }

        public bool ShouldSerializeCTRelayCardState()
        {
            return CTRelayCardState != null;
        }

        public bool ShouldSerializeCTRelayCardTrace()
        {
            return CTRelayCardTrace != null;
        }

        public bool ShouldSerializeCTRelayDoorForced()
        {
            return CTRelayDoorForced != null;
        }

        public bool ShouldSerializeCTRelayDoorOpenTooLong()
        {
            return CTRelayDoorOpenTooLong != null;
        }

        public bool ShouldSerializeCTRelayDoorStillOpen()
        {
            return CTRelayDoorStillOpen != null;
        }

        public bool ShouldSerializeCTRelayDuress()
        {
            return CTRelayDuress != null;
        }

        public bool ShouldSerializeCTRelayExtendedAccess()
        {
            return CTRelayExtendedAccess != null;
        }

        /// <summary>
        /// A `Define` wrapper that represents false is not null, so the element is still written;
        /// only an unset property is omitted.
        /// </summary>
        public bool ShouldSerializeDefine()
        {
            return Define != null;
        }

        public bool ShouldSerializeDeniedArmRequestOnState()
        {
            return DeniedArmRequestOnState != null;
        }

        public bool ShouldSerializeDoorLockMode()
        {
            return DoorLockMode != null;
        }

        public bool ShouldSerializeDoorOpenReading()
        {
            return DoorOpenReading != null;
        }

        public bool ShouldSerializeDoorUnlockReading()
        {
            return DoorUnlockReading != null;
        }

        public bool ShouldSerializeDoorAccess()
        {
            return DoorAccess != null;
        }

        public bool ShouldSerializeDoubleSwipeAction()
        {
            return DoubleSwipeAction != null;
        }

        /// <summary>
        /// When a `Door` is read and re-serialized unchanged, every element that was present is
        /// written back, because reading sets the property and this check then passes.
        /// </summary>
        public bool ShouldSerializeDoubleSwipeActionTempoDelay()
        {
            return DoubleSwipeActionTempoDelay != null;
        }

        public bool ShouldSerializeDoubleSwipeRelockOnAccess()
        {
            return DoubleSwipeRelockOnAccess != null;
        }

        public bool ShouldSerializeElevatorCab()
        {
            return ElevatorCab != null;
        }

        public bool ShouldSerializeEnableDuress()
        {
            return EnableDuress != null;
        }

        public bool ShouldSerializeEnableMultiSwipe()
        {
            return EnableMultiSwipe != null;
        }

        public bool ShouldSerializeEntryDelay()
        {
            return EntryDelay != null;
        }

        public bool ShouldSerializeExitDelay()
        {
            return ExitDelay != null;
        }

        public bool ShouldSerializeExtendedDelayBeforeLock()
        {
            return ExtendedDelayBeforeLock != null;
        }

        public bool ShouldSerializeExtendedOpenTime()
        {
            return ExtendedOpenTime != null;
        }

        public bool ShouldSerializeExtendedUnlockTime()
        {
            return ExtendedUnlockTime != null;
        }

        /// <summary>
        /// Renaming a property requires renaming its `ShouldSerialize` method to match. If they
        /// drift apart, the serializer no longer finds the method and the element is written even
        /// when null.
        /// </summary>
        public bool ShouldSerializeFKAlarmRelay()
        {
            return FKAlarmRelay != null;
        }

        public bool ShouldSerializeFKAccessLevelArmRequest()
        {
            return FKAccessLevelArmRequest != null;
        }

        public bool ShouldSerializeFkPanelPartition()
        {
            return FkPanelPartition != null;
        }

        public bool ShouldSerializeFkAccessLevelPostPone()
        {
            return FkAccessLevelPostPone != null;
        }

        public bool ShouldSerializeFKArmRequestInput()
        {
            return FKArmRequestInput != null;
        }

        public bool ShouldSerializeFKArmRequestSchedule()
        {
            return FKArmRequestSchedule != null;
        }

        /// <summary>
        /// `AllowExtended` flags are checked on their own. A set flag is written even when the
        /// schedule integer beside it is null and omitted.
        /// </summary>
        public bool ShouldSerializeFKArmRequestScheduleAllowExtended()
        {
            return FKArmRequestScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKDataDoorContact()
        {
            return FKDataDoorContact != null;
        }

        public bool ShouldSerializeFKDoorContactSchedule()
        {
            return FKDoorContactSchedule != null;
        }

        public bool ShouldSerializeFKDoorContactScheduleAllowExtended()
        {
            return FKDoorContactScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKDoorArmState()
        {
            return FKDoorArmState != null;
        }

        public bool ShouldSerializeFKDoubleSwipeActionRelay()
        {
            return FKDoubleSwipeActionRelay != null;
        }

        public bool ShouldSerializeFKDoubleTripleSwipeSchedule()
        {
            return FKDoubleTripleSwipeSchedule != null;
        }

        public bool ShouldSerializeFKDoubleTripleSwipeScheduleAllowExtended()
        {
            return FKDoubleTripleSwipeScheduleAllowExtended != null;
        }

        /// <summary>
        /// Each numbered elevator field is tested separately, so writing group 2 while group 1 is
        /// null produces only the group 2 element.
        /// </summary>
        public bool ShouldSerializeFKElevatorGroup1()
        {
            return FKElevatorGroup1 != null;
        }

        public bool ShouldSerializeFKElevatorGroup2()
        {
            return FKElevatorGroup2 != null;
        }

        public bool ShouldSerializeFKElevatorUnlock1()
        {
            return FKElevatorUnlock1 != null;
        }

        public bool ShouldSerializeFKElevatorUnlock1ScheduleAllowExtended()
        {
            return FKElevatorUnlock1ScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKElevatorUnlock2()
        {
            return FKElevatorUnlock2 != null;
        }

        public bool ShouldSerializeFKElevatorUnlock2ScheduleAllowExtended()
        {
            return FKElevatorUnlock2ScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKInputAlarmSystemArm()
        {
            return FKInputAlarmSystemArm != null;
        }

        public bool ShouldSerializeFKInputPostpone()
        {
            return FKInputPostpone != null;
        }

        public bool ShouldSerializeFKInterlockContact()
        {
            return FKInterlockContact != null;
        }

        public bool ShouldSerializeFKInterlockSchedule()
        {
            return FKInterlockSchedule != null;
        }

        public bool ShouldSerializeFKInterlockScheduleAllowExtended()
        {
            return FKInterlockScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKKeypadPoundKey()
        {
            return FKKeypadPoundKey != null;
        }

        public bool ShouldSerializeFKKeypadStartKey()
        {
            return FKKeypadStartKey != null;
        }

        public bool ShouldSerializeFKKeypadSchedule()
        {
            return FKKeypadSchedule != null;
        }

        public bool ShouldSerializeFKKeypadScheduleAllowExtended()
        {
            return FKKeypadScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKPostponeSchedule()
        {
            return FKPostponeSchedule != null;
        }

        public bool ShouldSerializeFKPostponeScheduleAllowExtended()
        {
            return FKPostponeScheduleAllowExtended != null;
        }

        /// <summary>
        /// Like all the relay integers, `FKRelayAccessDenied` is written whenever it is non-null,
        /// with no check against the matching `CTRelayAccessDenied` value.
        /// </summary>
        public bool ShouldSerializeFKRelayAccessDenied()
        {
            return FKRelayAccessDenied != null;
        }

        public bool ShouldSerializeFKRelayAccessGranted()
        {
            return FKRelayAccessGranted != null;
        }

        public bool ShouldSerializeFKRelayArmRequest()
        {
            return FKRelayArmRequest != null;
        }

        public bool ShouldSerializeFKRelayBadAccessLevel()
        {
            return FKRelayBadAccessLevel != null;
        }

        public bool ShouldSerializeFKRelayCardState()
        {
            return FKRelayCardState != null;
        }

        public bool ShouldSerializeFKRelayCardTrace()
        {
            return FKRelayCardTrace != null;
        }

        public bool ShouldSerializeFKRelayDisarmRequest()
        {
            return FKRelayDisarmRequest != null;
        }

        public bool ShouldSerializeFKRelayDoorForced()
        {
            return FKRelayDoorForced != null;
        }

        public bool ShouldSerializeFKRelayDoorOpenTooLong()
        {
            return FKRelayDoorOpenTooLong != null;
        }

        public bool ShouldSerializeFKRelayDoorStillOpen()
        {
            return FKRelayDoorStillOpen != null;
        }

        public bool ShouldSerializeFKRelayDuress()
        {
            return FKRelayDuress != null;
        }

        public bool ShouldSerializeFKRelayExtendedAccess()
        {
            return FKRelayExtendedAccess != null;
        }

        public bool ShouldSerializeFKRelayInputState()
        {
            return FKRelayInputState != null;
        }

        public bool ShouldSerializeFKRelayPostpone()
        {
            return FKRelayPostpone != null;
        }

        /// <summary>
        /// To drop a field from output after reading a `Door`, set its property to null; this check
        /// then returns false and the element disappears from the next serialization.
        /// </summary>
        public bool ShouldSerializeFKREXContact()
        {
            return FKREXContact != null;
        }

        public bool ShouldSerializeFKREXSchedule()
        {
            return FKREXSchedule != null;
        }

        public bool ShouldSerializeFKREXScheduleAllowExtended()
        {
            return FKREXScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKSecondaryREXContact()
        {
            return FKSecondaryREXContact != null;
        }

        public bool ShouldSerializeFKSecondaryREXSchedule()
        {
            return FKSecondaryREXSchedule != null;
        }

        /// <summary>
        /// This method name carries the property's mixed-case `Rex` spelling exactly. A name
        /// differing only in case would not be treated as this property's `ShouldSerialize` method.
        /// </summary>
        public bool ShouldSerializeFKSecondaryRexScheduleAllowExtended()
        {
            return FKSecondaryRexScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKTripleSwipeActionRelay()
        {
            return FKTripleSwipeActionRelay != null;
        }

        public bool ShouldSerializeFKUnlockSchedule()
        {
            return FKUnlockSchedule != null;
        }

        public bool ShouldSerializeFKUnlockScheduleAllowExtended()
        {
            return FKUnlockScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFKWaitSecondCardSchedule()
        {
            return FKWaitSecondCardSchedule != null;
        }

        public bool ShouldSerializeFKWaitSecondCardScheduleAllowExtended()
        {
            return FKWaitSecondCardScheduleAllowExtended != null;
        }

        /// <summary>
        /// The null check applies to the nullable integer, so `Graphic = 0` is written.
        /// </summary>
        public bool ShouldSerializeGraphic()
        {
            return Graphic != null;
        }
        
        public bool ShouldSerializeKeypadCodeArmRequest()
        {
            return KeypadCodeArmRequest != null;
        }

        public bool ShouldSerializeKeypadCodePostpone()
        {
            return KeypadCodePostpone != null;
        }

        /// <summary>
        /// `KTType` follows the same wrapper-null rule as the other enum fields.
        /// </summary>
        public bool ShouldSerializeKTType()
        {
            return KTType != null;
        }

        public bool ShouldSerializeLockDoorArmRequest()
        {
            return LockDoorArmRequest != null;
        }

        public bool ShouldSerializeOnAccess()
        {
            return OnAccess != null;
        }

        public bool ShouldSerializeOnREX()
        {
            return OnREX != null;
        }

        public bool ShouldSerializeOpenTime()
        {
            return OpenTime != null;
        }

        public bool ShouldSerializePostponeOrDisarmAccessLevel()
        {
            return PostponeOrDisarmAccessLevel != null;
        }

        /// <summary>
        /// A `PrimaryName` of `""` is written as an empty `&lt;PrimaryName /&gt;`, while null omits
        /// the element.
        /// </summary>
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeReaderKeypad()
        {
            return ReaderKeypad != null;
        }

        public bool ShouldSerializeRelayWorkWhenArm()
        {
            return RelayWorkWhenArm != null;
        }

        public bool ShouldSerializeRequiredSecondCardSchedule()
        {
            return RequiredSecondCardSchedule != null;
        }

        public bool ShouldSerializeREXRestartPrimary()
        {
            return REXRestartPrimary != null;
        }

        public bool ShouldSerializeREXRestartSecondary()
        {
            return REXRestartSecondary != null;
        }

        public bool ShouldSerializeScheduleCardAndNip()
        {
            return ScheduleCardAndNip != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        public bool ShouldSerializeSecondaryUnlockOnREX()
        {
            return SecondaryUnlockOnREX != null;
        }

        public bool ShouldSerializeShuntInputDelay()
        {
            return ShuntInputDelay != null;
        }

        public bool ShouldSerializeShuntInputUnlock()
        {
            return ShuntInputUnlock != null;
        }

        /// <summary>
        /// `TimeAndAttendance` is omitted only when its wrapper is null.
        /// </summary>
        public bool ShouldSerializeTimeAndAttendance()
        {
            return TimeAndAttendance != null;
        }

        public bool ShouldSerializeTripleSwipeAction()
        {
            return TripleSwipeAction != null;
        }

        public bool ShouldSerializeTripleSwipeActionTempoDelay()
        {
            return TripleSwipeActionTempoDelay != null;
        }

        public bool ShouldSerializeTripleSwipeRelockOnAccess()
        {
            return TripleSwipeRelockOnAccess != null;
        }

        public bool ShouldSerializeUnlockDeviceNotSupervised()
        {
            return UnlockDeviceNotSupervised != null;
        }

        public bool ShouldSerializeUnlockOnREX()
        {
            return UnlockOnREX != null;
        }

        public bool ShouldSerializeUnlockScheduleAccessGranted()
        {
            return UnlockScheduleAccessGranted != null;
        }

        /// <summary>
        /// As with every timing field, a negative `UnlockTime` is not filtered here and is written
        /// as set.
        /// </summary>
        public bool ShouldSerializeUnlockTime()
        {
            return UnlockTime != null;
        }

        public bool ShouldSerializeUnlockOnAccessDoorOpened()
        {
            return UnlockOnAccessDoorOpened != null;
        }

        public bool ShouldSerializeVideoView()
        {
            return VideoView != null;
        }

        public bool ShouldSerializeWaitAccessArmRequest()
        {
            return WaitAccessArmRequest != null;
        }

        public bool ShouldSerializeWaitValidAccessPostpone()
        {
            return WaitValidAccessPostpone != null;
        }

        /// <summary>
        /// `SIACode` follows the string rule: null omits the element, and an empty string is
        /// written.
        /// </summary>
        public bool ShouldSerializeSIACode()
        {
            return SIACode != null;
        }

        public bool ShouldSerializeAccessLevelScheduleAllowExtended()
        {
            return AccessLevelScheduleAllowExtended != null;
        }

        /// <summary>
        /// The bypass message schedule and its flag are checked independently, like the other
        /// schedule/flag pairs above.
        /// </summary>
        public bool ShouldSerializeFkBypassPrimaryRexMessageSchedule()
        {
            return FkBypassPrimaryRexMessageSchedule != null;
        }

        public bool ShouldSerializeFkBypassPrimaryRexMessageScheduleAllowExtended()
        {
            return FkBypassPrimaryRexMessageScheduleAllowExtended != null;
        }

        public bool ShouldSerializeFkBypassSecondaryRexMessageSchedule()
        {
            return FkBypassSecondaryRexMessageSchedule != null;
        }

        public bool ShouldSerializeFkBypassSecondaryRexMessageScheduleAllowExtended()
        {
            return FkBypassSecondaryRexMessageScheduleAllowExtended != null;
        }

        /// <summary>
        /// `UnlockGracePeriod = 0` is written; only null omits it.
        /// </summary>
        public bool ShouldSerializeUnlockGracePeriod()
        {
            return UnlockGracePeriod != null;
        }

        public bool ShouldSerializeFkRelayLockingDevice()
        {
            return FkRelayLockingDevice != null;
        }

        /// <summary>
        /// For the plain `bool?`, `false` is a value and is written as
        /// `&lt;ExternalDoor&gt;false&lt;/ExternalDoor&gt;`; only null omits the element.
        /// </summary>
        public bool ShouldSerializeExternalDoor()
        {
            return ExternalDoor != null;
        }

        public bool ShouldSerializeExternalDoorDescription()
        {
            return ExternalDoorDescription != null;
        }

        public bool ShouldSerializeExternalDoorDeviceID()
        {
            return ExternalDoorDeviceID != null;
        }

        /// <summary>
        /// This is the last element of the class. Together these methods mean an instance with only
        /// `ParentId = 5` and `Comment = "x"` set writes just those two door elements, after
        /// whatever the base type writes.
        /// </summary>
        public bool ShouldSerializeExternalDoorDeviceIDDescription()
        {
            return ExternalDoorDeviceIDDescription != null;
        }
    }
}
