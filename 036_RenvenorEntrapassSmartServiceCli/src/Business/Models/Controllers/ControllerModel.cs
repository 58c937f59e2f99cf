/*
 * Holds every field of a controller record as a typed property whose get and set both call the
 * inherited GetProperty and SetProperty helpers, passing the property's own name through nameof as
 * the key. The class declares no fields of its own, so all of its state is held through those base
 * DataComponentModel helpers. Most properties come in parallel numbered families (four slots for
 * most, eight reader driver names) or in pairs that share a suffix, such as an
 * AlarmPriorityCalls-typed CtRelay value with its FkRelay integer, or a schedule integer with its
 * AllowExtended flag. Doors, inputs, outputs, relays, license doors and modules are exposed as
 * collections of item models from the imported namespaces. The Component override reports
 * Controller as a fixed value that does not go through GetProperty.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Outputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
	/// <summary>
	/// C# representation of the Json structure return in Renvenor.Entrapass.SmartService web methods when you retrieve a controller item.
	/// </summary>
	public class ControllerModel : DataComponentModel, IControllerModel
	{
		#region Properties

		/// <summary>
		/// Like most members here this is nullable, so null can be told apart from a real zero. The
		/// getter and setter pass the same nameof key, which is what ties them to one stored entry;
		/// renaming the property changes that key string.
		/// </summary>
		public int? ConnectionId {
			get { return GetProperty<int?>(nameof(ConnectionId)); }
			set { SetProperty(value, nameof(ConnectionId)); }
		} 

		/// <summary>
		/// ParentId is an int? under its own key. Nothing in this class links it to ConnectionId or
		/// checks one against the other, so any relationship between them has to be kept by the
		/// code that fills the model.
		/// </summary>
		public int? ParentId {
			get { return GetProperty<int?>(nameof(ParentId)); }
			set { SetProperty(value, nameof(ParentId)); }
		}

		/// <summary>
		/// First of four numbered AccessDeniedOnFullArea flags. Index n here matches index n of the
		/// CardsThresholdCount, CtCardsCountThreshold, FkRelayCardsThreshold and area description
		/// families by name only, because each member is stored under an independent key.
		/// </summary>
		public bool? AccessDeniedOnFullArea1 {
			get { return GetProperty<bool?>(nameof(AccessDeniedOnFullArea1)); }
			set { SetProperty(value, nameof(AccessDeniedOnFullArea1)); }
		} 

		public bool? AccessDeniedOnFullArea2 {
			get { return GetProperty<bool?>(nameof(AccessDeniedOnFullArea2)); }
			set { SetProperty(value, nameof(AccessDeniedOnFullArea2)); }
		} 

		public bool? AccessDeniedOnFullArea3 {
			get { return GetProperty<bool?>(nameof(AccessDeniedOnFullArea3)); }
			set { SetProperty(value, nameof(AccessDeniedOnFullArea3)); }
		} 

		public bool? AccessDeniedOnFullArea4 {
			get { return GetProperty<bool?>(nameof(AccessDeniedOnFullArea4)); }
			set { SetProperty(value, nameof(AccessDeniedOnFullArea4)); }
		} 

		/// <summary>
		/// The two Ascii code strings are plain strings with no length or character checks in this
		/// class. Any format rule must be applied before assignment or by whatever consumes the
		/// model.
		/// </summary>
		public string AsciiDuressCode {
			get { return GetProperty<string>(nameof(AsciiDuressCode)); }
			set { SetProperty(value, nameof(AsciiDuressCode)); }
		} 

		public string AsciiEscapeCode {
			get { return GetProperty<string>(nameof(AsciiEscapeCode)); }
			set { SetProperty(value, nameof(AsciiEscapeCode)); }
		} 

		/// <summary>
		/// CardFamily32 is typed char?, so it holds a single UTF-16 character or null. A
		/// multi-character value cannot be assigned to it.
		/// </summary>
		public char? CardFamily32 {
			get { return GetProperty<char?>(nameof(CardFamily32)); }
			set { SetProperty(value, nameof(CardFamily32)); }
		} 

		/// <summary>
		/// CardsCounterActivation sits beside the four numbered CardsThresholdCount values. The
		/// class neither orders nor bounds the thresholds, so values such as 10, 5, 20 and 0 are
		/// passed to SetProperty exactly as given.
		/// </summary>
		public int? CardsCounterActivation {
			get { return GetProperty<int?>(nameof(CardsCounterActivation)); }
			set { SetProperty(value, nameof(CardsCounterActivation)); }
		} 

		public int? CardsThresholdCount1 {
			get { return GetProperty<int?>(nameof(CardsThresholdCount1)); }
			set { SetProperty(value, nameof(CardsThresholdCount1)); }
		} 

		public int? CardsThresholdCount2 {
			get { return GetProperty<int?>(nameof(CardsThresholdCount2)); }
			set { SetProperty(value, nameof(CardsThresholdCount2)); }
		} 

		public int? CardsThresholdCount3 {
			get { return GetProperty<int?>(nameof(CardsThresholdCount3)); }
			set { SetProperty(value, nameof(CardsThresholdCount3)); }
		} 

		public int? CardsThresholdCount4 {
			get { return GetProperty<int?>(nameof(CardsThresholdCount4)); }
			set { SetProperty(value, nameof(CardsThresholdCount4)); }
		} 

		/// <summary>
		/// Comment is a free-text string property of the model, keyed by the literal name Comment
		/// that nameof produces.
		/// </summary>
		public string Comment {
			get { return GetProperty<string>(nameof(Comment)); }
			set { SetProperty(value, nameof(Comment)); }
		} 

		/// <summary>
		/// CtCardsCountThreshold1 to 4 hold AlarmPriorityCalls? values and pair by number with
		/// FkRelayCardsThreshold1 to 4 further down. Setting one half of a pair does not touch the
		/// other.
		/// </summary>
		public AlarmPriorityCalls? CtCardsCountThreshold1 {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtCardsCountThreshold1)); }
			set { SetProperty(value, nameof(CtCardsCountThreshold1)); }
		} 

		public AlarmPriorityCalls? CtCardsCountThreshold2 {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtCardsCountThreshold2)); }
			set { SetProperty(value, nameof(CtCardsCountThreshold2)); }
		} 

		public AlarmPriorityCalls? CtCardsCountThreshold3 {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtCardsCountThreshold3)); }
			set { SetProperty(value, nameof(CtCardsCountThreshold3)); }
		} 

		public AlarmPriorityCalls? CtCardsCountThreshold4 {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtCardsCountThreshold4)); }
			set { SetProperty(value, nameof(CtCardsCountThreshold4)); }
		} 

		/// <summary>
		/// Each of the ten CtRelay suffixes (AcPower, BufferFull, CombusDefect, CombusFailure,
		/// CtrlOtherDefect, ElevatorFailure, LockPowerDefect, LowBattery, SlaveFailure,
		/// TamperAlarm) also appears as an FkRelay int? property. A new suffix therefore needs a
		/// member in both families for the pairing to hold.
		/// </summary>
		public AlarmPriorityCalls? CtRelayAcPower {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayAcPower)); }
			set { SetProperty(value, nameof(CtRelayAcPower)); }
		} 

		public AlarmPriorityCalls? CtRelayBufferFull {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayBufferFull)); }
			set { SetProperty(value, nameof(CtRelayBufferFull)); }
		} 

		public AlarmPriorityCalls? CtRelayCombusDefect {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayCombusDefect)); }
			set { SetProperty(value, nameof(CtRelayCombusDefect)); }
		} 

		public AlarmPriorityCalls? CtRelayCombusFailure {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayCombusFailure)); }
			set { SetProperty(value, nameof(CtRelayCombusFailure)); }
		} 

		public AlarmPriorityCalls? CtRelayCtrlOtherDefect {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayCtrlOtherDefect)); }
			set { SetProperty(value, nameof(CtRelayCtrlOtherDefect)); }
		} 

		public AlarmPriorityCalls? CtRelayElevatorFailure {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayElevatorFailure)); }
			set { SetProperty(value, nameof(CtRelayElevatorFailure)); }
		} 

		public AlarmPriorityCalls? CtRelayLockPowerDefect {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayLockPowerDefect)); }
			set { SetProperty(value, nameof(CtRelayLockPowerDefect)); }
		} 

		public AlarmPriorityCalls? CtRelayLowBattery {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayLowBattery)); }
			set { SetProperty(value, nameof(CtRelayLowBattery)); }
		} 

		public AlarmPriorityCalls? CtRelaySlaveFailure {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelaySlaveFailure)); }
			set { SetProperty(value, nameof(CtRelaySlaveFailure)); }
		} 

		public AlarmPriorityCalls? CtRelayTamperAlarm {
			get { return GetProperty<AlarmPriorityCalls?>(nameof(CtRelayTamperAlarm)); }
			set { SetProperty(value, nameof(CtRelayTamperAlarm)); }
		} 

		/// <summary>
		/// Define, DisableController and the two Duress flags are bool? rather than bool, so each
		/// has three possible values: true, false and null.
		/// </summary>
		public bool? Define {
			get { return GetProperty<bool?>(nameof(Define)); }
			set { SetProperty(value, nameof(Define)); }
		} 

		public bool? DisableController {
			get { return GetProperty<bool?>(nameof(DisableController)); }
			set { SetProperty(value, nameof(DisableController)); }
		} 

		public bool? DuressOnAccessDenied {
			get { return GetProperty<bool?>(nameof(DuressOnAccessDenied)); }
			set { SetProperty(value, nameof(DuressOnAccessDenied)); }
		} 

		public bool? DuressOnAccessGranted {
			get { return GetProperty<bool?>(nameof(DuressOnAccessGranted)); }
			set { SetProperty(value, nameof(DuressOnAccessGranted)); }
		} 

		/// <summary>
		/// FailsoftDelay is an int? with no unit or range enforced here. Whatever number is
		/// assigned goes to SetProperty unchanged.
		/// </summary>
		public int? FailsoftDelay {
			get { return GetProperty<int?>(nameof(FailsoftDelay)); }
			set { SetProperty(value, nameof(FailsoftDelay)); }
		} 

		/// <summary>
		/// FKAC Schedule
		/// </summary>
		public int? FkacSchedule {
			// Every Fk-prefixed integer getter calls the GetProperty overload that takes a leading
			// 0 before the key, while its setter uses the ordinary SetProperty call. The non-Fk
			// integers and all AllowExtended flags use the single-argument form. Keep that
			// overload when copying an Fk integer property so it reads the same way as its
			// siblings.
			get { return GetProperty<int?>(0, nameof(FkacSchedule)); }
			set { SetProperty(value, nameof(FkacSchedule)); }
		} 

		/// <summary>
		/// This bool? is the companion of FkacSchedule. The same schedule-plus-flag pairing repeats
		/// for the four FkForgiveSchedule slots, FkSynchronisation and FkTamperSchedule. Note that
		/// the synchronisation flag is spelled Synchronization while its integer is spelled
		/// Synchronisation, so a search on one spelling misses the other.
		/// </summary>
		public bool? FkacScheduleAllowExtended {
			get { return GetProperty<bool?>(nameof(FkacScheduleAllowExtended)); }
			set { SetProperty(value, nameof(FkacScheduleAllowExtended)); }
		} 

		/// <summary>
		/// FkForgiveSchedule1 to 4 alternate with their AllowExtended flags, giving the order
		/// integer, flag, integer, flag. The digits 1 to 4 exist only in the names and keys; there
		/// is no indexer or array over them.
		/// </summary>
		public int? FkForgiveSchedule1 {
			get { return GetProperty<int?>(0, nameof(FkForgiveSchedule1)); }
			set { SetProperty(value, nameof(FkForgiveSchedule1)); }
		} 

		public bool? FkForgiveScheduleAllowExtended1 {
			get { return GetProperty<bool?>(nameof(FkForgiveScheduleAllowExtended1)); }
			set { SetProperty(value, nameof(FkForgiveScheduleAllowExtended1)); }
		} 

		public int? FkForgiveSchedule2 {
			get { return GetProperty<int?>(0, nameof(FkForgiveSchedule2)); }
			set { SetProperty(value, nameof(FkForgiveSchedule2)); }
		} 

		public bool? FkForgiveScheduleAllowExtended2 {
			get { return GetProperty<bool?>(nameof(FkForgiveScheduleAllowExtended2)); }
			set { SetProperty(value, nameof(FkForgiveScheduleAllowExtended2)); }
		} 

		public int? FkForgiveSchedule3 {
			get { return GetProperty<int?>(0, nameof(FkForgiveSchedule3)); }
			set { SetProperty(value, nameof(FkForgiveSchedule3)); }
		} 

		public bool? FkForgiveScheduleAllowExtended3 {
			get { return GetProperty<bool?>(nameof(FkForgiveScheduleAllowExtended3)); }
			set { SetProperty(value, nameof(FkForgiveScheduleAllowExtended3)); }
		} 

		public int? FkForgiveSchedule4 {
			get { return GetProperty<int?>(0, nameof(FkForgiveSchedule4)); }
			set { SetProperty(value, nameof(FkForgiveSchedule4)); }
		} 

		public bool? FkForgiveScheduleAllowExtended4 {
			get { return GetProperty<bool?>(nameof(FkForgiveScheduleAllowExtended4)); }
			set { SetProperty(value, nameof(FkForgiveScheduleAllowExtended4)); }
		} 

		/// <summary>
		/// FkCardsActivateRelay is read through the leading-0 overload like the other Fk integers.
		/// It relates to CardsCounterActivation by name only; no code here connects the two.
		/// </summary>
		public int? FkCardsActivateRelay {
			get { return GetProperty<int?>(0, nameof(FkCardsActivateRelay)); }
			set { SetProperty(value, nameof(FkCardsActivateRelay)); }
		} 

		/// <summary>
		/// First of the FkRelay integers. Each one sits beside the AlarmPriorityCalls-typed CtRelay
		/// property with the same suffix and is stored separately from it.
		/// </summary>
		public int? FkRelayAcPower {
			get { return GetProperty<int?>(0, nameof(FkRelayAcPower)); }
			set { SetProperty(value, nameof(FkRelayAcPower)); }
		} 

		public int? FkRelayBufferFull {
			get { return GetProperty<int?>(0, nameof(FkRelayBufferFull)); }
			set { SetProperty(value, nameof(FkRelayBufferFull)); }
		} 

		/// <summary>
		/// These four complete the numbered threshold set. For index 2, for example, the model
		/// holds CardsThresholdCount2, CtCardsCountThreshold2 and FkRelayCardsThreshold2 as three
		/// separate entries, and none of them is derived from another.
		/// </summary>
		public int? FkRelayCardsThreshold1 {
			get { return GetProperty<int?>(0, nameof(FkRelayCardsThreshold1)); }
			set { SetProperty(value, nameof(FkRelayCardsThreshold1)); }
		} 

		public int? FkRelayCardsThreshold2 {
			get { return GetProperty<int?>(0, nameof(FkRelayCardsThreshold2)); }
			set { SetProperty(value, nameof(FkRelayCardsThreshold2)); }
		} 

		public int? FkRelayCardsThreshold3 {
			get { return GetProperty<int?>(0, nameof(FkRelayCardsThreshold3)); }
			set { SetProperty(value, nameof(FkRelayCardsThreshold3)); }
		} 

		public int? FkRelayCardsThreshold4 {
			get { return GetProperty<int?>(0, nameof(FkRelayCardsThreshold4)); }
			set { SetProperty(value, nameof(FkRelayCardsThreshold4)); }
		} 

		public int? FkRelayCombusDefect {
			get { return GetProperty<int?>(0, nameof(FkRelayCombusDefect)); }
			set { SetProperty(value, nameof(FkRelayCombusDefect)); }
		} 

		public int? FkRelayCombusFailure {
			get { return GetProperty<int?>(0, nameof(FkRelayCombusFailure)); }
			set { SetProperty(value, nameof(FkRelayCombusFailure)); }
		} 

		public int? FkRelayCtrlOtherDefect {
			get { return GetProperty<int?>(0, nameof(FkRelayCtrlOtherDefect)); }
			set { SetProperty(value, nameof(FkRelayCtrlOtherDefect)); }
		} 

		public int? FkRelayElevatorFailure {
			get { return GetProperty<int?>(0, nameof(FkRelayElevatorFailure)); }
			set { SetProperty(value, nameof(FkRelayElevatorFailure)); }
		} 

		public int? FkRelayLockPowerDefect {
			get { return GetProperty<int?>(0, nameof(FkRelayLockPowerDefect)); }
			set { SetProperty(value, nameof(FkRelayLockPowerDefect)); }
		} 

		public int? FkRelayLowBattery {
			get { return GetProperty<int?>(0, nameof(FkRelayLowBattery)); }
			set { SetProperty(value, nameof(FkRelayLowBattery)); }
		} 

		public int? FkRelaySlaveFailure {
			get { return GetProperty<int?>(0, nameof(FkRelaySlaveFailure)); }
			set { SetProperty(value, nameof(FkRelaySlaveFailure)); }
		} 

		public int? FkRelayTamperAlarm {
			get { return GetProperty<int?>(0, nameof(FkRelayTamperAlarm)); }
			set { SetProperty(value, nameof(FkRelayTamperAlarm)); }
		} 

		/// <summary>
		/// FkSynchronisation and FkTamperSchedule are each followed by an AllowExtended flag.
		/// NoExtendedSchedule further down is a separate bool?, and the class does not reconcile it
		/// with these per-schedule flags.
		/// </summary>
		public int? FkSynchronisation {
			get { return GetProperty<int?>(0, nameof(FkSynchronisation)); }
			set { SetProperty(value, nameof(FkSynchronisation)); }
		} 

		public bool? FkSynchronizationScheduleAllowExtended {
			get { return GetProperty<bool?>(nameof(FkSynchronizationScheduleAllowExtended)); }
			set { SetProperty(value, nameof(FkSynchronizationScheduleAllowExtended)); }
		} 

		public int? FkTamperSchedule {
			get { return GetProperty<int?>(0, nameof(FkTamperSchedule)); }
			set { SetProperty(value, nameof(FkTamperSchedule)); }
		} 

		public bool? FkTamperScheduleAllowExtended {
			get { return GetProperty<bool?>(nameof(FkTamperScheduleAllowExtended)); }
			set { SetProperty(value, nameof(FkTamperScheduleAllowExtended)); }
		} 

		/// <summary>
		/// Graphic has no Fk prefix, so its getter uses the single-argument GetProperty call rather
		/// than the leading-0 overload.
		/// </summary>
		public int? Graphic {
			get { return GetProperty<int?>(nameof(Graphic)); }
			set { SetProperty(value, nameof(Graphic)); }
		} 

		/// <summary>
		/// ResistorType holds a nullable InputResistorTypes value, so it accepts that enum's
		/// members or null.
		/// </summary>
		public InputResistorTypes? ResistorType {
			get { return GetProperty<InputResistorTypes?>(nameof(ResistorType)); }
			set { SetProperty(value, nameof(ResistorType)); }
		} 

		/// <summary>
		/// Secondary and primary local area descriptions each come as four numbered strings,
		/// matching the four-slot families above. The class applies no check to any slot and does
		/// not require all four to be filled.
		/// </summary>
		public string SecondaryLocalAreaDescription1 {
			get { return GetProperty<string>(nameof(SecondaryLocalAreaDescription1)); }
			set { SetProperty(value, nameof(SecondaryLocalAreaDescription1)); }
		} 

		public string SecondaryLocalAreaDescription2 {
			get { return GetProperty<string>(nameof(SecondaryLocalAreaDescription2)); }
			set { SetProperty(value, nameof(SecondaryLocalAreaDescription2)); }
		} 

		public string SecondaryLocalAreaDescription3 {
			get { return GetProperty<string>(nameof(SecondaryLocalAreaDescription3)); }
			set { SetProperty(value, nameof(SecondaryLocalAreaDescription3)); }
		} 

		public string SecondaryLocalAreaDescription4 {
			get { return GetProperty<string>(nameof(SecondaryLocalAreaDescription4)); }
			set { SetProperty(value, nameof(SecondaryLocalAreaDescription4)); }
		}

		/// <summary>
		/// KeypadType and SelectAll are the only properties here typed as non-nullable value types.
		/// GetProperty is asked for KeypadTypes itself, so unlike its nullable neighbours this
		/// property cannot hold null.
		/// </summary>
		public KeypadTypes KeypadType {
			get { return GetProperty<KeypadTypes>(nameof(KeypadType)); }
			set { SetProperty(value, nameof(KeypadType)); }
		}

		/// <summary>
		/// KtType and RealKtType share the KTTypes? enum but are stored under separate keys. The
		/// class never copies one into the other, so the two can differ.
		/// </summary>
		public KTTypes? KtType {
			get { return GetProperty<KTTypes?>(nameof(KtType)); }
			set { SetProperty(value, nameof(KtType)); }
		}

		public KTTypes? RealKtType {
			get { return GetProperty<KTTypes?>(nameof(RealKtType)); }
			set { SetProperty(value, nameof(RealKtType)); }
		}

		/// <summary>
		/// KtSubType uses its own KtSubTypes enum, and no code here checks that a subtype fits the
		/// value in KtType.
		/// </summary>
		public KtSubTypes? KtSubType {
			get { return GetProperty<KtSubTypes?>(nameof(KtSubType)); }
			set { SetProperty(value, nameof(KtSubType)); }
		} 

		public string PrimaryLocalAreaDescription1 {
			get { return GetProperty<string>(nameof(PrimaryLocalAreaDescription1)); }
			set { SetProperty(value, nameof(PrimaryLocalAreaDescription1)); }
		} 

		public string PrimaryLocalAreaDescription2 {
			get { return GetProperty<string>(nameof(PrimaryLocalAreaDescription2)); }
			set { SetProperty(value, nameof(PrimaryLocalAreaDescription2)); }
		} 

		public string PrimaryLocalAreaDescription3 {
			get { return GetProperty<string>(nameof(PrimaryLocalAreaDescription3)); }
			set { SetProperty(value, nameof(PrimaryLocalAreaDescription3)); }
		} 

		public string PrimaryLocalAreaDescription4 {
			get { return GetProperty<string>(nameof(PrimaryLocalAreaDescription4)); }
			set { SetProperty(value, nameof(PrimaryLocalAreaDescription4)); }
		}

		/// <summary>
		/// PrimaryName and SecondaryName are independent string entries; the class does not fall
		/// back from one to the other.
		/// </summary>
		public string PrimaryName {
			get { return GetProperty<string>(nameof(PrimaryName)); }
			set { SetProperty(value, nameof(PrimaryName)); }
		}

		/// <summary>
		/// ReaderDriverName1 to 8 form the only eight-slot family in the model. The area, exit door
		/// and threshold families each have four slots.
		/// </summary>
		public string ReaderDriverName1 {
			get { return GetProperty<string>(nameof(ReaderDriverName1)); }
			set { SetProperty(value, nameof(ReaderDriverName1)); }
		} 

		public string ReaderDriverName2 {
			get { return GetProperty<string>(nameof(ReaderDriverName2)); }
			set { SetProperty(value, nameof(ReaderDriverName2)); }
		} 

		public string ReaderDriverName3 {
			get { return GetProperty<string>(nameof(ReaderDriverName3)); }
			set { SetProperty(value, nameof(ReaderDriverName3)); }
		} 

		public string ReaderDriverName4 {
			get { return GetProperty<string>(nameof(ReaderDriverName4)); }
			set { SetProperty(value, nameof(ReaderDriverName4)); }
		} 

		public string ReaderDriverName5 {
			get { return GetProperty<string>(nameof(ReaderDriverName5)); }
			set { SetProperty(value, nameof(ReaderDriverName5)); }
		} 

		public string ReaderDriverName6 {
			get { return GetProperty<string>(nameof(ReaderDriverName6)); }
			set { SetProperty(value, nameof(ReaderDriverName6)); }
		} 

		public string ReaderDriverName7 {
			get { return GetProperty<string>(nameof(ReaderDriverName7)); }
			set { SetProperty(value, nameof(ReaderDriverName7)); }
		} 

		public string ReaderDriverName8 {
			get { return GetProperty<string>(nameof(ReaderDriverName8)); }
			set { SetProperty(value, nameof(ReaderDriverName8)); }
		} 

		public string SecondaryName {
			get { return GetProperty<string>(nameof(SecondaryName)); }
			set { SetProperty(value, nameof(SecondaryName)); }
		} 

		/// <summary>
		/// SerialNumber is typed string, so a value such as 00A1 needs no numeric conversion to be
		/// assigned.
		/// </summary>
		public string SerialNumber {
			get { return GetProperty<string>(nameof(SerialNumber)); }
			set { SetProperty(value, nameof(SerialNumber)); }
		}

		/// <summary>
		/// SynchronizationType is typed AntiPassbackTypes?, an enum whose name differs from the
		/// property's. The type, not the name, decides which values it accepts.
		/// </summary>
		public AntiPassbackTypes? SynchronizationType {
			get { return GetProperty<AntiPassbackTypes?>(nameof(SynchronizationType)); }
			set { SetProperty(value, nameof(SynchronizationType)); }
		}

		/// <summary>
		/// VideoView, VitalLed and StatusLeds are plain int? entries read with the single-argument
		/// GetProperty call, not the leading-0 overload used by the Fk integers.
		/// </summary>
		public int? VideoView {
			get { return GetProperty<int?>(nameof(VideoView)); }
			set { SetProperty(value, nameof(VideoView)); }
		} 

		public int? VitalLed {
			get { return GetProperty<int?>(nameof(VitalLed)); }
			set { SetProperty(value, nameof(VitalLed)); }
		} 

		public int? StatusLeds {
			get { return GetProperty<int?>(nameof(StatusLeds)); }
			set { SetProperty(value, nameof(StatusLeds)); }
		}

		/// <summary>
		/// ExitDoor1 to 4 use the OnOffStates? enum rather than bool?, so each slot holds one of
		/// that enum's values or null.
		/// </summary>
		public OnOffStates? ExitDoor1 {
			get { return GetProperty<OnOffStates?>(nameof(ExitDoor1)); }
			set { SetProperty(value, nameof(ExitDoor1)); }
		} 

		public OnOffStates? ExitDoor2 {
			get { return GetProperty<OnOffStates?>(nameof(ExitDoor2)); }
			set { SetProperty(value, nameof(ExitDoor2)); }
		} 

		public OnOffStates? ExitDoor3 {
			get { return GetProperty<OnOffStates?>(nameof(ExitDoor3)); }
			set { SetProperty(value, nameof(ExitDoor3)); }
		} 

		public OnOffStates? ExitDoor4 {
			get { return GetProperty<OnOffStates?>(nameof(ExitDoor4)); }
			set { SetProperty(value, nameof(ExitDoor4)); }
		} 

		/// <summary>
		/// WaitForSecondAccessCard is an int? with no unit or bound applied in this class.
		/// </summary>
		public int? WaitForSecondAccessCard {
			get { return GetProperty<int?>(nameof(WaitForSecondAccessCard)); }
			set { SetProperty(value, nameof(WaitForSecondAccessCard)); }
		}

		public bool? NoExtendedSchedule {
			get { return GetProperty<bool?>(nameof(NoExtendedSchedule)); }
			set { SetProperty(value, nameof(NoExtendedSchedule)); }
		}

		/// <summary>
		/// The firmware version strings are neither parsed nor compared here. A separate Gen2 smart
		/// card reader version appears in the readers region below under its own key.
		/// </summary>
		public string FirmwareVersion {
			get { return GetProperty<string>(nameof(FirmwareVersion)); }
			set { SetProperty(value, nameof(FirmwareVersion)); }
		} 

		public string SmartCardReaderFirmwareVersion {
			get { return GetProperty<string>(nameof(SmartCardReaderFirmwareVersion)); }
			set { SetProperty(value, nameof(SmartCardReaderFirmwareVersion)); }
		}

		/// <summary>
		/// SelectAll is read with GetProperty&lt;bool&gt;, so unlike the bool? flags above it has
		/// only true and false.
		/// </summary>
		public bool SelectAll {
			get { return GetProperty<bool>(nameof(SelectAll)); }
			set { SetProperty(value, nameof(SelectAll)); }
		} 

		/// <summary>
		/// List of the doors associated to the current panel
		/// </summary>
		public ICollection<DoorItemModel> Doors {
			// Doors, Inputs, Outputs and Relays are typed as ICollection of item models from the
			// four imported namespaces. The class adds no wrapping, sorting or null replacement
			// around the collection passed to or returned from the base helpers.
			get { return GetProperty<ICollection<DoorItemModel>>(nameof(Doors)); }
			set { SetProperty(value, nameof(Doors)); }
		}

		/// <summary>
		/// Input associated to the current panel
		/// </summary>
		public ICollection<InputItemModel> Inputs {
			get { return GetProperty<ICollection<InputItemModel>>(nameof(Inputs)); }
			set { SetProperty(value, nameof(Inputs)); }
		} 

		/// <summary>
		/// Output associated to the current panel
		/// </summary>
		public ICollection<OutputItemModel> Outputs {
			get { return GetProperty<ICollection<OutputItemModel>>(nameof(Outputs)); }
			set { SetProperty(value, nameof(Outputs)); }
		} 

		/// <summary>
		/// List of the Relays associated to the current panel
		/// </summary>
		public ICollection<RelayItemModel> Relays {
			get { return GetProperty<ICollection<RelayItemModel>>(nameof(Relays)); }
			set { SetProperty(value, nameof(Relays)); }
		}

		/// <summary>
		/// Integer that is the ID of the Integration.
		/// </summary>
		public int? IntegrationId {
			get { return GetProperty<int?>(nameof(IntegrationId)); }
			set { SetProperty(value, nameof(IntegrationId)); }
		}

		/// <summary>
		/// The LicenseDoor members describe license door data as flat fields.
		/// LicenseDoorPanelFormatValue, LicenseDoorPanelFormat and
		/// LicenseDoorPanelFormatDescription are three separate strings, and nothing here derives
		/// one from another.
		/// </summary>
		public string LicenseDoorPanelFormatValue {
			get { return GetProperty<string>(nameof(LicenseDoorPanelFormatValue)); }
			set { SetProperty(value, nameof(LicenseDoorPanelFormatValue)); }
		}

		/// <summary>
		/// The three license door counts are stored independently, and the class does not compute
		/// NumberOfLicenseDoorAvailable from the others. With NumberOfLicenseDoorMaximum 8 and
		/// NumberOfLicenseDoor 3, the available value is whatever was assigned, not necessarily 5.
		/// </summary>
		public int? NumberOfLicenseDoor {
			get { return GetProperty<int?>(nameof(NumberOfLicenseDoor)); }
			set { SetProperty(value, nameof(NumberOfLicenseDoor)); }
		}

		public int? NumberOfLicenseDoorAvailable {
			get { return GetProperty<int?>(nameof(NumberOfLicenseDoorAvailable)); }
			set { SetProperty(value, nameof(NumberOfLicenseDoorAvailable)); }
		}

		public int? NumberOfLicenseDoorMaximum {
			get { return GetProperty<int?>(nameof(NumberOfLicenseDoorMaximum)); }
			set { SetProperty(value, nameof(NumberOfLicenseDoorMaximum)); }
		}

		public int? LicenseDoorPanelId {
			get { return GetProperty<int?>(nameof(LicenseDoorPanelId)); }
			set { SetProperty(value, nameof(LicenseDoorPanelId)); }
		}

		public string LicenseDoorPanelDevice {
			get { return GetProperty<string>(nameof(LicenseDoorPanelDevice)); }
			set { SetProperty(value, nameof(LicenseDoorPanelDevice)); }
		}

		public string LicenseDoorPanelFormatDescription {
			get { return GetProperty<string>(nameof(LicenseDoorPanelFormatDescription)); }
			set { SetProperty(value, nameof(LicenseDoorPanelFormatDescription)); }
		}

		public string LicenseDoorPanelFormat {
			get { return GetProperty<string>(nameof(LicenseDoorPanelFormat)); }
			set { SetProperty(value, nameof(LicenseDoorPanelFormat)); }
		}

		public string LicenseDoorFormatDescription {
			get { return GetProperty<string>(nameof(LicenseDoorFormatDescription)); }
			set { SetProperty(value, nameof(LicenseDoorFormatDescription)); }
		}

		public string LicenseDoorFormat {
			get { return GetProperty<string>(nameof(LicenseDoorFormat)); }
			set { SetProperty(value, nameof(LicenseDoorFormat)); }
		}

		/// <summary>
		/// LicenseDoorIsDoorContact and LicenseDoorIsRex are separate bool? flags, and no code here
		/// stops both being true or both being null.
		/// </summary>
		public bool? LicenseDoorIsDoorContact {
			get { return GetProperty<bool?>(nameof(LicenseDoorIsDoorContact)); }
			set { SetProperty(value, nameof(LicenseDoorIsDoorContact)); }
		}

		public bool? LicenseDoorIsRex {
			get { return GetProperty<bool?>(nameof(LicenseDoorIsRex)); }
			set { SetProperty(value, nameof(LicenseDoorIsRex)); }
		}

		/// <summary>
		/// LicenseDoorsToDelete uses the LicenseDoorToDeleteModel element type, which differs from
		/// the LicenseDoorItemModel in LicenseDoors. Entries cannot be moved between the two lists
		/// without conversion.
		/// </summary>
		public ICollection<LicenseDoorToDeleteModel> LicenseDoorsToDelete {
			get { return GetProperty<ICollection<LicenseDoorToDeleteModel>>(nameof(LicenseDoorsToDelete)); }
			set { SetProperty(value, nameof(LicenseDoorsToDelete)); }
		}

		public ICollection<LicenseDoorItemModel> LicenseDoors {
			get { return GetProperty<ICollection<LicenseDoorItemModel>>(nameof(LicenseDoors)); }
			set { SetProperty(value, nameof(LicenseDoors)); }
		}

		/// <summary>
		/// ModuleItems holds ModuleItemModel entries. The OSDP and ioSmart OSDP module lists in the
		/// readers region are separate collections with their own element types.
		/// </summary>
		public ICollection<ModuleItemModel> ModuleItems {
			get { return GetProperty<ICollection<ModuleItemModel>>(nameof(ModuleItems)); }
			set { SetProperty(value, nameof(ModuleItems)); }
		}

		public GatewayTypes? GatewayType {
			get { return GetProperty<GatewayTypes?>(nameof(GatewayType)); }
			set { SetProperty(value, nameof(GatewayType)); }
		}

		public int? ReaderTemplateId {
			get { return GetProperty<int?>(nameof(ReaderTemplateId)); }
			set { SetProperty(value, nameof(ReaderTemplateId)); }
		}

		/// <summary>
		/// Rs485BaudRate is a string, not a number, so a rate of 9600 is held as the text "9600",
		/// and any numeric use needs the caller to parse it.
		/// </summary>
		public string Rs485BaudRate {
			get { return GetProperty<string>(nameof(Rs485BaudRate)); }
			set { SetProperty(value, nameof(Rs485BaudRate)); }
		}

		/// <summary>
		/// Component type
		/// </summary>
		public override ComponentType Component => ComponentType.Controller;

		/// <summary>
		/// SIACode is kept as a string, and no format check is applied to the code here.
		/// </summary>
		public string SIACode
		{
			get { return GetProperty<string>(nameof(SIACode)); }
			set { SetProperty(value, nameof(SIACode)); }
		}

		#endregion

		#region Readers and modules (reader protocol, OSDP and ioSmart OSDP readers, Wi-Fi)

		/// <summary>
		/// ReaderCommunicationProtocolType is a nullable InputReaderCommunicationProtocolType. The
		/// class does not check it against which of the two OSDP module lists below is filled, so
		/// the protocol value and the lists can disagree.
		/// </summary>
		public InputReaderCommunicationProtocolType? ReaderCommunicationProtocolType {
			get { return GetProperty<InputReaderCommunicationProtocolType?>(nameof(ReaderCommunicationProtocolType)); }
			set { SetProperty(value, nameof(ReaderCommunicationProtocolType)); }
		}

		/// <summary>
		/// ModuleOSDPItems and ModuleIoSmartOSDPItems are two collections with distinct element
		/// types and separate keys. An item added to one does not show up in the other.
		/// </summary>
		public ICollection<ModuleOSDPItemModel> ModuleOSDPItems {
			get { return GetProperty<ICollection<ModuleOSDPItemModel>>(nameof(ModuleOSDPItems)); }
			set { SetProperty(value, nameof(ModuleOSDPItems)); }
		}

		public ICollection<ModuleIoSmartOSDPItemModel> ModuleIoSmartOSDPItems {
			get { return GetProperty<ICollection<ModuleIoSmartOSDPItemModel>>(nameof(ModuleIoSmartOSDPItems)); }
			set { SetProperty(value, nameof(ModuleIoSmartOSDPItems)); }
		}

		/// <summary>
		/// This Gen2 version string is stored apart from SmartCardReaderFirmwareVersion above, so
		/// reading one never returns the other's value.
		/// </summary>
		public string SmartCardReaderFirmwareVersionGen2 {
			get { return GetProperty<string>(nameof(SmartCardReaderFirmwareVersionGen2)); }
			set { SetProperty(value, nameof(SmartCardReaderFirmwareVersionGen2)); }
		}

		/// <summary>
		/// SSID and PassPhrase are string entries under their own keys. The model applies no
		/// transformation to either value before handing it to SetProperty.
		/// </summary>
		public string SSID {
			get { return GetProperty<string>(nameof(SSID)); }
			set { SetProperty(value, nameof(SSID)); }
		}

		public string PassPhrase {
			get { return GetProperty<string>(nameof(PassPhrase)); }
			set { SetProperty(value, nameof(PassPhrase)); }
		}

		/// <summary>
		/// Whether the server encrypts the Wi-Fi settings sent with this save.
		/// </summary>
		public bool? ShouldEncrypt {
			// As a bool? this flag has three values, and null is distinct from false, as with the
			// other flags in this model.
			get { return GetProperty<bool?>(nameof(ShouldEncrypt)); }
			set { SetProperty(value, nameof(ShouldEncrypt)); }
		}

		#endregion
	}
}
