/*
 * Holds one controller's configuration as a flat set of typed properties with no logic of its own.
 * Each getter forwards to the base class's GetProperty, using the property's own type as the type
 * argument, and each setter hands its incoming value to SetProperty, so storage and any change
 * handling live in DataComponentModel. Most properties belong to numbered or suffixed families,
 * such as eight relay conditions repeated under three prefixes, 32 Message entries and 26 pager
 * event ids, and callers reach them one member at a time. No property here reads another, so they
 * can be set in any order.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// KTES Management.
    /// </summary>
    public class KtesModel : DataComponentModel
    {
        #region property

        /// <summary>
        /// Neither accessor passes a name or key: the getter supplies only a type argument and the
        /// setter only a value. Which stored entry each accessor reaches is therefore decided
        /// entirely inside DataComponentModel. Every property below repeats this same two-line
        /// pattern unchanged, so a change to how values are kept belongs in the base class rather
        /// than here.
        /// </summary>
        public string PrimaryName
        {
            // Keep the type argument equal to the declared property type. If they differ, the
            // return still compiles whenever an implicit conversion exists, for example
            // GetProperty<int>() returned from an int? property, which would hide the mismatch.
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Nothing here ties this name to PrimaryName. Null, empty and duplicate values are all
        /// accepted as given.
        /// </summary>
        public string SecondaryName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The identifiers are int? rather than int, so an absent id is null and stays distinct
        /// from 0. Code that compares or joins on these ids must handle HasValue == false instead
        /// of treating it as zero.
        /// </summary>
        public int? ConnectionId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ParentId
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Held as free text rather than a parsed version. Ordering two values with string
        /// comparison would rank "10" before "9".
        /// </summary>
        public string FirmwareVersion
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// No range or unit is enforced by this setter. Any int, including a negative one, or null
        /// goes straight to SetProperty, and the same holds for every int? delay and timeout in
        /// this class.
        /// </summary>
        public int? BackLightDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A string, whereas FKCardPostalLockActive further down is an int? with a similar name.
        /// The two are separate entries, and setting one does not change the other.
        /// </summary>
        public string CardNumberPostalLockActive
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Comment
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The three AsciiKeypadCode? properties are nullable, so null is a fourth state next to
        /// every enum member. A cast integer that matches no defined member is also accepted,
        /// because C# enums do not validate on assignment.
        /// </summary>
        public AsciiKeypadCode? KeyAccDeniedByTenant
        {
            get { return GetProperty<AsciiKeypadCode?>(); }
            set { SetProperty(value); }
        }

        public AsciiKeypadCode? KeyAccGrantedByTenant
        {
            get { return GetProperty<AsciiKeypadCode?>(); }
            set { SetProperty(value); }
        }

        public AsciiKeypadCode? KeyAuxRelayByTenant
        {
            get { return GetProperty<AsciiKeypadCode?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The three talk durations are kept as TimeSpan? rather than as int? like the delay
        /// properties. No ordering among TalkExtendedTime, TalkRemainWarningTime and TalkTime is
        /// enforced here, and negative spans are accepted as they are.
        /// </summary>
        public TimeSpan? TalkExtendedTime
        {
            get { return GetProperty<TimeSpan?>(); }
            set { SetProperty(value); }
        }

        public TimeSpan? TalkRemainWarningTime
        {
            get { return GetProperty<TimeSpan?>(); }
            set { SetProperty(value); }
        }

        public TimeSpan? TalkTime
        {
            get { return GetProperty<TimeSpan?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A plain count held as int?, with no lower bound applied. The value 0, a negative value
        /// and null are each stored as given.
        /// </summary>
        public int? RingNumber
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ExtendedRingNumber
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// First of eight Ct properties whose suffixes run ACPower, BufferFull, CtrlOtherDefect,
        /// HeaterKitActive, LockPowerDefect, LowBattery, PostalLock and TamperAlarm. The same eight
        /// suffixes recur in that order in the FKRelay int? family and the Pg AlarmPriorityCalls?
        /// family. The three families are independent properties, so keeping one condition
        /// consistent across them is the caller's job.
        /// </summary>
        public AlarmPriorityCalls? CtRelayACPower
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? CtRelayBufferFull
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? CtRelayCtrlOtherDefect
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? CtRelayHeaterKitActive
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? CtRelayLockPowerDefect
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? CtRelayLowBattery
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? CtRelayPostalLock
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? CtRelayTamperAlarm
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A string, alongside the enum-typed DefaultLanguage and the int? EnabledLanguages. The
        /// three are stored independently, and none is checked against another.
        /// </summary>
        public string CustomLanguage
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The property shares its name with its enum type. In the getter's type argument the name
        /// resolves to the type, because a type-argument position only looks up types and
        /// namespaces. The same rule covers TimeBase and TenantOption further down.
        /// </summary>
        public DefaultLanguage? DefaultLanguage
        {
            get { return GetProperty<DefaultLanguage?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Like every bool? here, this has three states: true, false and null. Writing `if (Define
        /// == true)` treats null the same as false, while `!= false` treats it as true.
        /// </summary>
        public bool? Define
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? DisableController
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// There are eight delays, numbered 11 to 14 and 21 to 24. These two-digit suffixes match
        /// the first two digits of Message111 to Message244, but nothing in this class links a
        /// delay to any message.
        /// </summary>
        public int? DisplayDelay11
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DisplayDelay12
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DisplayDelay13
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DisplayDelay14
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DisplayDelay21
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DisplayDelay22
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DisplayDelay23
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? DisplayDelay24
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// An int? rather than a collection. If it is used as a bit set, that decoding happens
        /// outside this class, and any int is accepted here.
        /// </summary>
        public int? EnabledLanguages
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FailsoftDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FindUserTimeoutDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// FKACSchedule, FKPostalLockSchedule, FKSchedulePagerCall and FKTamperSchedule each sit
        /// directly before a bool? AllowExtended flag of the same stem. NoExtendedSchedule further
        /// down is a separate property, and nothing here reconciles it with those four flags.
        /// </summary>
        public int? FKACSchedule
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? FKACScheduleAllowExtended
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public int? FKCardPostalLockActive
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKPostalLockContact
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKPostalLockSchedule
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? FKPostalLockScheduleAllowExtended
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Start of the FKRelay family, eight int? values with the same suffixes, in the same
        /// order, as the Ct and Pg families. A null here and a non-null value in the matching Ct or
        /// Pg property can coexist.
        /// </summary>
        public int? FKRelayACPower
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKRelayBufferFull
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKRelayCtrlOtherDefect
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKRelayHeaterKitActive
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKRelayLockPowerDefect
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKRelayLowBattery
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKRelayPostalLock
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKRelayTamperAlarm
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? FKSchedulePagerCall
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? FKSchedulePagerCallAllowExtended
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public int? FKTamperSchedule
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? FKTamperScheduleAllowExtended
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Stored independently of UseAllTenantsFromList further down. Setting one leaves the other
        /// unchanged.
        /// </summary>
        public int? FKTenantGroup
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// An int?, not an image or path. Any value is accepted without lookup.
        /// </summary>
        public int? Graphic
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? HidePINNumber
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Paired by position with LineType, the next property but one. Each is nullable and set
        /// separately, so a model can carry one without the other.
        /// </summary>
        public bool? LineMonitoring
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public LineTypes? LineType
        {
            get { return GetProperty<LineTypes?>(); }
            set { SetProperty(value); }
        }

        public int? NextCharacterDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? NoExtendedSchedule
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Start of 32 message strings indexed by three digits: the first is 1 or 2, and the second
        /// and third each run from 1 to 4, giving 2 × 4 × 4 = 32. There is no array or indexer, so
        /// code that loops over them must name each property, and adding a slot means adding a
        /// whole property.
        /// </summary>
        public string Message111
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message112
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message113
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message114
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message121
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message122
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message123
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message124
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message131
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message132
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message133
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message134
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message141
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message142
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message143
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message144
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The second half of the message block, whose first digit is 2. It follows the same 4 × 4
        /// layout as Message111 to Message144.
        /// </summary>
        public string Message211
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message212
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message213
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message214
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message221
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message222
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message223
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message224
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message231
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message232
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message233
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message234
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message241
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message242
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message243
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string Message244
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Four flags numbered 1 to 4, matching the range of the last digit of the Message
        /// properties and the four MessageLanguage entries below. No property here enforces any
        /// link between them.
        /// </summary>
        public bool? MessageEnabled1
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? MessageEnabled2
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? MessageEnabled3
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? MessageEnabled4
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// There are four KTESLanguages? values. Null and any integer cast to the enum are both
        /// accepted.
        /// </summary>
        public KTESLanguages? MessageLanguage1
        {
            get { return GetProperty<KTESLanguages?>(); }
            set { SetProperty(value); }
        }

        public KTESLanguages? MessageLanguage2
        {
            get { return GetProperty<KTESLanguages?>(); }
            set { SetProperty(value); }
        }

        public KTESLanguages? MessageLanguage3
        {
            get { return GetProperty<KTESLanguages?>(); }
            set { SetProperty(value); }
        }

        public KTESLanguages? MessageLanguage4
        {
            get { return GetProperty<KTESLanguages?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// First of 26 pager event id strings numbered 1 to 26 without gaps. The number of slots is
        /// fixed by these declarations, and no length or format check is applied to their contents.
        /// </summary>
        public string PagerEventId1
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId2
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId3
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId4
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId5
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId6
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId7
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId8
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId9
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId10
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId11
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId12
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId13
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId14
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId15
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId16
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId17
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId18
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId19
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId20
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId21
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId22
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId23
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId24
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId25
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string PagerEventId26
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Kept as text, so leading zeros, plus signs and separators survive, unlike with a numeric
        /// type. Nothing here checks the format.
        /// </summary>
        public string PagerPhoneNumber
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The pager-related properties, namely this flag, PagerPhoneNumber, PagerUnitId and the
        /// PagerEventId slots, are stored separately. A true value here does not require the others
        /// to be non-null.
        /// </summary>
        public bool? PagerReporting
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public string PagerUnitId
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Start of the Pg family, eight AlarmPriorityCalls? values with the same enum type and
        /// suffix order as the Ct family. A Pg value and the Ct value with the same suffix are
        /// separate entries.
        /// </summary>
        public AlarmPriorityCalls? PgRelayACPower
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? PgRelayBufferFull
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? PgRelayCtrlOtherDefect
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? PgRelayHeaterKitActive
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? PgRelayLockPowerDefect
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? PgRelayLowBattery
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? PgRelayPostalLock
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public AlarmPriorityCalls? PgRelayTamperAlarm
        {
            get { return GetProperty<AlarmPriorityCalls?>(); }
            set { SetProperty(value); }
        }

        public PostalLockSelections? PostalLockSelection
        {
            get { return GetProperty<PostalLockSelections?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Both programming timeouts are plain int? values with no unit or bound applied. Zero and
        /// negative numbers are accepted.
        /// </summary>
        public int? ProgModeTimeoutDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ProgPinTimeoutDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public string ReaderDriverName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public InputResistorTypes? ResistorType
        {
            get { return GetProperty<InputResistorTypes?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A string rather than a number, so leading zeros and non-digit characters are kept. No
        /// uniqueness across models is enforced here.
        /// </summary>
        public string SerialNumber
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string SIACode
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Unlike almost every neighbour, this type carries no ? suffix. Whether the property can
        /// hold null therefore depends on whether RegionalSettings is a class or a struct; if it is
        /// a struct, an unset value reads as its default rather than null.
        /// </summary>
        public RegionalSettings TelRegionalSetting
        {
            get { return GetProperty<RegionalSettings>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Again the type has no ? suffix, and the property shares its name with that type. Its
        /// nullability therefore follows from TenantOption's own kind, not from a Nullable wrapper.
        /// </summary>
        public TenantOption TenantOption
        {
            get { return GetProperty<TenantOption>(); }
            set { SetProperty(value); }
        }

        public TimeBase? TimeBase
        {
            get { return GetProperty<TimeBase?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Set separately from FKTenantGroup. When this is true, FKTenantGroup can still hold a
        /// value, and nothing here clears it.
        /// </summary>
        public bool? UseAllTenantsFromList
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Four user-right slots numbered 1 to 4, each an independent int?. No uniqueness or
        /// ordering among them is checked.
        /// </summary>
        public int? UserRight1
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? UserRight2
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? UserRight3
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? UserRight4
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? VideoView
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The enum-typed display format sits beside WiegandOutputFormat, which is a plain int?.
        /// The two are unrelated at the type level, so an enum value cannot be assigned to the
        /// output format without a cast.
        /// </summary>
        public WiegandFormat? WiegandDisplayFormat
        {
            get { return GetProperty<WiegandFormat?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A three-state flag stored apart from both format properties. Setting it to false leaves
        /// WiegandDisplayFormat and WiegandOutputFormat unchanged.
        /// </summary>
        public bool? WiegandInterfaceEnabled
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The last property of the class. Like the rest, it stores whatever int? it receives,
        /// including null, without translating or checking it.
        /// </summary>
        public int? WiegandOutputFormat
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        #endregion
    }
}
