/*
 * Holds the full configuration record of one door as XmlSerializer reads it from a Door element,
 * and GetDoorCommandQuery asks SendAsync for this type. Nearly every setting is kept as raw string
 * text, so the serializer accepts whatever text arrives and parsing flags, delays and references
 * is left to the code that reads the record. Only ID and ParentId are typed as int, and
 * SaltoDBDoor is a nested object. DoorControllerDto uses the same Door root name, so the same XML
 * can be read into either class, and the type given to the serializer decides which.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	/// <summary>
	/// With AnonymousType set, no named schema type is produced for this class; element matching
	/// rests on the XmlRoot and XmlElement names.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[XmlRoot(ElementName="Door", IsNullable = false)]
	public class DoorDto
	{
		/// <summary>
		/// One shared instance with every string null and Id and ParentId at 0, because the class
		/// sets no defaults; its setters are public, so a write through Empty is seen by every
		/// holder of it.
		/// </summary>
		public static readonly DoorDto Empty = new DoorDto();

		/// <summary>
		/// XmlSerializer matches elements case-sensitively against ElementName, not the property
		/// name: the property is AlarmOnDotl but the element stays AlarmOnDOTL, and any change to
		/// the attribute text stops the value from being read.
		/// </summary>
		[XmlElement(ElementName="AlarmOnDOTL")]
		public string AlarmOnDotl { get; set; }

		[XmlElement(ElementName="AlarmOnDOTLDelay")]
		public string AlarmOnDotlDelay { get; set; }

		[XmlElement(ElementName="AlarmRelayTemporarily")]
		public string AlarmRelayTemporarily { get; set; }

		[XmlElement(ElementName="BmpInputAlarm")]
		public string BmpInputAlarm { get; set; }

		[XmlElement(ElementName="BmpShuntEntryDelay")]
		public string BmpShuntEntryDelay { get; set; }

		[XmlElement(ElementName="BmpShuntWhenDisarm")]
		public string BmpShuntWhenDisarm { get; set; }

		[XmlElement(ElementName="BmpShuntExitDelay")]
		public string BmpShuntExitDelay { get; set; }

		[XmlElement(ElementName="BypassUnlockWhenArmed")]
		public string BypassUnlockWhenArmed { get; set; }

		/// <summary>
		/// The CT-prefixed elements bind to Ct-prefixed properties; only the ElementName spelling
		/// has to match the incoming XML, so the property names can change freely.
		/// </summary>
		[XmlElement(ElementName="CTAlarmRelay")]
		public string CtAlarmRelay { get; set; }

		[XmlElement(ElementName="CTDoorArmState")]
		public string CtDoorArmState { get; set; }

		[XmlElement(ElementName="CTRelayAccessDenied")]
		public string CtRelayAccessDenied { get; set; }

		[XmlElement(ElementName="CTRelayAccessGranted")]
		public string CtRelayAccessGranted { get; set; }

		[XmlElement(ElementName="CTRelayBadAccessLevel")]
		public string CtRelayBadAccessLevel { get; set; }

		[XmlElement(ElementName="CTRelayCardState")]
		public string CtRelayCardState { get; set; }

		[XmlElement(ElementName="CTRelayCardTrace")]
		public string CtRelayCardTrace { get; set; }

		[XmlElement(ElementName="CTRelayDoorForced")]
		public string CtRelayDoorForced { get; set; }

		[XmlElement(ElementName="CTRelayDoorOpenTooLong")]
		public string CtRelayDoorOpenTooLong { get; set; }

		[XmlElement(ElementName="CTRelayDoorStillOpen")]
		public string CtRelayDoorStillOpen { get; set; }

		[XmlElement(ElementName="CTRelayDuress")]
		public string CtRelayDuress { get; set; }

		[XmlElement(ElementName="CTRelayExtendedAccess")]
		public string CtRelayExtendedAccess { get; set; }

		[XmlElement(ElementName="DeniedArmRequestOnState")]
		public string DeniedArmRequestOnState { get; set; }

		[XmlElement(ElementName="DoorLockMode")]
		public string DoorLockMode { get; set; }

		[XmlElement(ElementName="DoorOpenReading")]
		public string DoorOpenReading { get; set; }

		[XmlElement(ElementName="DoorUnlockReading")]
		public string DoorUnlockReading { get; set; }

		[XmlElement(ElementName="DoorAccess")]
		public string DoorAccess { get; set; }

		[XmlElement(ElementName="ElevatorCab")]
		public string ElevatorCab { get; set; }

		/// <summary>
		/// Delays and times are strings like every other setting here, so a number arrives as text
		/// and must be parsed by the reader; non-numeric text is not rejected when the record is
		/// read.
		/// </summary>
		[XmlElement(ElementName="EntryDelay")]
		public string EntryDelay { get; set; }

		[XmlElement(ElementName="ExitDelay")]
		public string ExitDelay { get; set; }

		[XmlElement(ElementName="ExtendedDelayBeforeLock")]
		public string ExtendedDelayBeforeLock { get; set; }

		[XmlElement(ElementName="RequiredSecondCardSchedule")]
		public string RequiredSecondCardSchedule { get; set; }

		[XmlElement(ElementName="ExtendedOpenTime")]
		public string ExtendedOpenTime { get; set; }

		[XmlElement(ElementName="ExtendedUnlockTime")]
		public string ExtendedUnlockTime { get; set; }

		/// <summary>
		/// The FK-prefixed elements bind to Fk-prefixed properties; most elements spell the prefix
		/// in capitals, but several below spell it Fk inside the element name itself, and each
		/// attribute must keep its exact casing.
		/// </summary>
		[XmlElement(ElementName="FKAlarmRelay")]
		public string FkAlarmRelay { get; set; }

		[XmlElement(ElementName="FKDoorContactSchedule")]
		public string FkDoorContactSchedule { get; set; }

		[XmlElement(ElementName="FKArmRequestInput")]
		public string FkArmRequestInput { get; set; }

		[XmlElement(ElementName="FKArmRequestSchedule")]
		public string FkArmRequestSchedule { get; set; }

		[XmlElement(ElementName="ArmingAccessLevel")]
		public string ArmingAccessLevel { get; set; }

		[XmlElement(ElementName="FKDataDoorContact")]
		public string FkDataDoorContact { get; set; }

		[XmlElement(ElementName="FKDoorArmState")]
		public string FkDoorArmState { get; set; }

		[XmlElement(ElementName="FKElevatorGroup1")]
		public string FkElevatorGroup1 { get; set; }

		[XmlElement(ElementName="FKElevatorGroup2")]
		public string FkElevatorGroup2 { get; set; }

		[XmlElement(ElementName="FKElevatorUnlock1")]
		public string FkElevatorUnlock1 { get; set; }

		[XmlElement(ElementName="FKElevatorUnlock2")]
		public string FkElevatorUnlock2 { get; set; }

		[XmlElement(ElementName="FKInputAlarmSystemArm")]
		public string FkInputAlarmSystemArm { get; set; }

		[XmlElement(ElementName="FKInputPostpone")]
		public string FkInputPostpone { get; set; }

		[XmlElement(ElementName="FKInterlockContact")]
		public string FkInterlockContact { get; set; }

		/// <summary>
		/// EnableDuress has no prefix though it sits among the FK elements; with no Order set on
		/// the attributes, the position of a property does not decide which element binds to it.
		/// </summary>
		[XmlElement(ElementName="EnableDuress")]
		public string EnableDuress { get; set; }

		[XmlElement(ElementName="FKInterlockSchedule")]
		public string FkInterlockSchedule { get; set; }

		[XmlElement(ElementName="FKKeypadPoundKey")]
		public string FkKeypadPoundKey { get; set; }

		[XmlElement(ElementName="FKKeypadStartKey")]
		public string FkKeypadStartKey { get; set; }

		[XmlElement(ElementName="FKPostponeSchedule")]
		public string FkPostponeSchedule { get; set; }

		[XmlElement(ElementName="FKRelayAccessDenied")]
		public string FkRelayAccessDenied { get; set; }

		[XmlElement(ElementName="FKRelayAccessGranted")]
		public string FkRelayAccessGranted { get; set; }

		[XmlElement(ElementName="FKRelayArmRequest")]
		public string FkRelayArmRequest { get; set; }

		[XmlElement(ElementName="FKRelayBadAccessLevel")]
		public string FkRelayBadAccessLevel { get; set; }

		[XmlElement(ElementName="FKRelayCardState")]
		public string FkRelayCardState { get; set; }

		[XmlElement(ElementName="FKRelayCardTrace")]
		public string FkRelayCardTrace { get; set; }

		[XmlElement(ElementName="FKRelayDisarmRequest")]
		public string FkRelayDisarmRequest { get; set; }

		/// <summary>
		/// The element name itself is FkRelayLockingDevice here, so an element spelled
		/// FKRelayLockingDevice would not bind to this property.
		/// </summary>
		[XmlElement(ElementName="FkRelayLockingDevice")]
		public string FkRelayLockingDevice { get; set; }

		/// <summary>
		/// Element spelled FkAccessLevelPostPone, with Fk casing and a capital P in PostPone; both
		/// must match exactly.
		/// </summary>
		[XmlElement(ElementName="FkAccessLevelPostPone")]
		public string FkAccessLevelPostPone { get; set; }

		/// <summary>
		/// The property is FkKeyPadSchedule with a capital P while the element is FKKeypadSchedule;
		/// binding follows the attribute, so the property spelling has no effect on reading.
		/// </summary>
		[XmlElement(ElementName="FKKeypadSchedule")]
		public string FkKeyPadSchedule { get; set; }

		[XmlElement(ElementName="FKRelayDoorForced")]
		public string FkRelayDoorForced { get; set; }

		/// <summary>
		/// Another element that keeps Fk casing in the XML name, unlike the FKRelay elements around
		/// it.
		/// </summary>
		[XmlElement(ElementName="FkPanelPartition")]
		public string FkPanelPartition { get; set; }

		[XmlElement(ElementName="FKRelayDoorOpenTooLong")]
		public string FkRelayDoorOpenTooLong { get; set; }

		[XmlElement(ElementName="FKRelayDoorStillOpen")]
		public string FkRelayDoorStillOpen { get; set; }

		[XmlElement(ElementName="FKRelayDuress")]
		public string FkRelayDuress { get; set; }

		[XmlElement(ElementName="FKRelayExtendedAccess")]
		public string FkRelayExtendedAccess { get; set; }

		[XmlElement(ElementName="FKRelayInputState")]
		public string FkRelayInputState { get; set; }

		[XmlElement(ElementName="FKRelayPostpone")]
		public string FkRelayPostpone { get; set; }

		[XmlElement(ElementName="FKREXContact")]
		public string FkRexContact { get; set; }

		[XmlElement(ElementName="FKREXSchedule")]
		public string FkRexSchedule { get; set; }

		/// <summary>
		/// These four bypass schedule elements use Fk casing in the XML name, unlike FKREXSchedule
		/// just above.
		/// </summary>
		[XmlElement(ElementName="FkBypassPrimaryRexMessageSchedule")]
		public string FkBypassPrimaryRexMessageSchedule { get; set; }

		[XmlElement(ElementName="FkBypassSecondaryRexMessageSchedule")]
		public string FkBypassSecondaryRexMessageSchedule { get; set; }

		[XmlElement(ElementName="FkBypassPrimaryRexMessageScheduleAllowExtended")]
		public string FkBypassPrimaryRexMessageScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FkBypassSecondaryRexMessageScheduleAllowExtended")]
		public string FkBypassSecondaryRexMessageScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="Graphic")]
		public string Graphic { get; set; }

		[XmlElement(ElementName="KeypadCodeArmRequest")]
		public string KeypadCodeArmRequest { get; set; }

		[XmlElement(ElementName="KeypadCodePostpone")]
		public string KeypadCodePostpone { get; set; }

		[XmlElement(ElementName="PostponeOrDisarmAccessLevel")]
		public string PostponeOrDisarmAccessLevel { get; set; }

		/// <summary>
		/// Kept as text here, whereas DoorLightComponentModel declares its KtType with the KtType
		/// type.
		/// </summary>
		[XmlElement(ElementName="KTType")]
		public string KtType { get; set; }

		[XmlElement(ElementName="Comment")]
		public string Comment { get; set; }

		[XmlElement(ElementName="LockDoorArmRequest")]
		public string LockDoorArmRequest { get; set; }

		[XmlElement(ElementName="OnAccess")]
		public string OnAccess { get; set; }

		[XmlElement(ElementName="OnREX")]
		public string OnRex { get; set; }

		[XmlElement(ElementName="OpenTime")]
		public string OpenTime { get; set; }

		[XmlElement(ElementName="PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName="ReaderKeypad")]
		public string ReaderKeypad { get; set; }

		[XmlElement(ElementName="ScheduleCardAndNip")]
		public string ScheduleCardAndNip { get; set; }

		[XmlElement(ElementName="RelayWorkWhenArm")]
		public string RelayWorkWhenArm { get; set; }

		[XmlElement(ElementName="REXRestartPrimary")]
		public string RexRestartPrimary { get; set; }

		[XmlElement(ElementName="REXRestartSecondary")]
		public string RexRestartSecondary { get; set; }

		[XmlElement(ElementName="FKAccessLevelArmRequest")]
		public string FkAccessLevelArmRequest { get; set; }

		[XmlElement(ElementName="FKSecondaryREXContact")]
		public string FkSecondaryRexContact { get; set; }

		[XmlElement(ElementName="FKSecondaryREXSchedule")]
		public string FkSecondaryRexSchedule { get; set; }

		[XmlElement(ElementName="SecondaryName")]
		public string SecondaryName { get; set; }

		[XmlElement(ElementName="SecondaryUnlockOnREX")]
		public string SecondaryUnlockOnRex { get; set; }

		[XmlElement(ElementName="ShuntInputDelay")]
		public string ShuntInputDelay { get; set; }

		[XmlElement(ElementName="ShuntInputUnlock")]
		public string ShuntInputUnlock { get; set; }

		[XmlElement(ElementName="TimeAndAttendance")]
		public string TimeAndAttendance { get; set; }

		[XmlElement(ElementName="UnlockDeviceNotSupervised")]
		public string UnlockDeviceNotSupervised { get; set; }

		[XmlElement(ElementName="UnlockSchedulesAccessGranted")]
		public string UnlockSchedulesAccessGranted { get; set; }

		[XmlElement(ElementName="UnlockOnAccessDoorOpened")]
		public string UnlockOnAccessDoorOpened { get; set; }

		/// <summary>
		/// UnlockScheduleAccessGranted and the UnlockSchedulesAccessGranted element above differ by
		/// one letter and bind to two separate properties, so a document carrying only one leaves
		/// the other null.
		/// </summary>
		[XmlElement(ElementName="UnlockScheduleAccessGranted")]
		public string UnlockScheduleAccessGranted { get; set; }

		[XmlElement(ElementName="UnlockGracePeriod")]
		public string UnlockGracePeriod { get; set; }

		[XmlElement(ElementName="EnableMultiSwipe")]
		public string EnableMultiSwipe { get; set; }

		[XmlElement(ElementName="UnlockOnREX")]
		public string UnlockOnRex { get; set; }

		[XmlElement(ElementName="FKDoubleTripleSwipeSchedule")]
		public string FkDoubleTripleSwipeSchedule { get; set; }

		[XmlElement(ElementName="FKUnlockSchedule")]
		public string FkUnlockSchedule { get; set; }

		[XmlElement(ElementName="UnlockTime")]
		public string UnlockTime { get; set; }

		[XmlElement(ElementName="DoubleSwipeAction")]
		public string DoubleSwipeAction { get; set; }

		[XmlElement(ElementName="DoubleSwipeActionTempoDelay")]
		public string DoubleSwipeActionTempoDelay { get; set; }

		[XmlElement(ElementName="FKDoubleSwipeActionRelay")]
		public string FkDoubleSwipeActionRelay { get; set; }

		[XmlElement(ElementName="DoubleSwipeRelockOnAccess")]
		public string DoubleSwipeRelockOnAccess { get; set; }

		[XmlElement(ElementName="TripleSwipeActionTempoDelay")]
		public string TripleSwipeActionTempoDelay { get; set; }

		[XmlElement(ElementName="FKTripleSwipeActionRelay")]
		public string FkTripleSwipeActionRelay { get; set; }

		[XmlElement(ElementName="TripleSwipeRelockOnAccess")]
		public string TripleSwipeRelockOnAccess { get; set; }

		[XmlElement(ElementName="TripleSwipeAction")]
		public string TripleSwipeAction { get; set; }

		[XmlElement(ElementName="VideoView")]
		public string VideoView { get; set; }

		[XmlElement(ElementName="WaitAccessArmRequest")]
		public string WaitAccessArmRequest { get; set; }

		[XmlElement(ElementName="WaitValidAccessPostpone")]
		public string WaitValidAccessPostpone { get; set; }

		[XmlElement(ElementName="Define")]
		public string Define { get; set; }

		/// <summary>
		/// Session is read from the record as text; it is a separate value from the sessionKey that
		/// GetDoorCommandQuery sends as sdkey.
		/// </summary>
		[XmlElement(ElementName="Session")]
		public string Session { get; set; }

		/// <summary>
		/// Id is an int, so a missing ID element leaves 0, and text that is not a valid integer
		/// makes XmlSerializer throw instead of returning a partial record.
		/// </summary>
		[XmlElement(ElementName="ID")]
		public int Id { get; set; }

		/// <summary>
		/// State is plain text here, while DoorItemDto, LicenseDoorItemDto and
		/// LicenseDoorToDeleteDto read their State elements into StateType.
		/// </summary>
		[XmlElement(ElementName="State")]
		public string State { get; set; }

		/// <summary>
		/// Follows the same int rules as Id: 0 when the element is missing, an exception when its
		/// text is not an integer.
		/// </summary>
		[XmlElement(ElementName="ParentId")]
		public int ParentId { get; set; }

		/// <summary>
		/// Each AllowExtended element is a separate string property; nothing in this class ties it
		/// to the schedule element whose name it extends, so both must be read and combined by the
		/// caller.
		/// </summary>
		[XmlElement(ElementName="FKArmRequestScheduleAllowExtended")]
		public string FkArmRequestScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKDoorContactScheduleAllowExtended")]
		public string FkDoorContactScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKDoubleTripleSwipeScheduleAllowExtended")]
		public string FkDoubleTripleSwipeScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKElevatorUnlock1ScheduleAllowExtended")]
		public string FkElevatorUnlock1ScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKElevatorUnlock2ScheduleAllowExtended")]
		public string FkElevatorUnlock2ScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKInterlockScheduleAllowExtended")]
		public string FkInterlockScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKKeypadScheduleAllowExtended")]
		public string FkKeypadScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKPostponeScheduleAllowExtended")]
		public string FkPostponeScheduleAllowExtended { get; set; }

		/// <summary>
		/// The property lower-cases rex as FkrexScheduleAllowExtended while the element keeps
		/// FKREXScheduleAllowExtended; only the attribute spelling affects binding.
		/// </summary>
		[XmlElement(ElementName="FKREXScheduleAllowExtended")]
		public string FkrexScheduleAllowExtended { get; set; }

		/// <summary>
		/// Rex is in mixed case in this element, unlike FKSecondaryREXSchedule, so the two names
		/// differ in more than the suffix.
		/// </summary>
		[XmlElement(ElementName="FKSecondaryRexScheduleAllowExtended")]
		public string FkSecondaryRexScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKUnlockScheduleAllowExtended")]
		public string FkUnlockScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="FKWaitSecondCardScheduleAllowExtended")]
		public string FkWaitSecondCardScheduleAllowExtended { get; set; }

		[XmlElement(ElementName="ExternalType")]
		public string ExternalType { get; set; }

		/// <summary>
		/// XmlSerializer skips any element with no matching ElementName in this class, so reading a
		/// new setting needs a new property here.
		/// </summary>
		[XmlElement(ElementName="ExternalConfig")]
		public string ExternalConfig { get; set; }

		/// <summary>
		/// A Salto door's lock settings; absent on other doors.
		/// </summary>
		[XmlElement(ElementName="SaltoDBDoor")]
		public Infrastructure.NewQueries.DoorSaltoDBDoorDto SaltoDBDoor { get; set; }
	}
}
