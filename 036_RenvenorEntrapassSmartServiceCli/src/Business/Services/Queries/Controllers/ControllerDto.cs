/*
 * Describes one controller record as a Controller XML element for System.Xml.Serialization. The
 * record holds scalar settings plus nested door, input, output, relay, module, OSDP and
 * license-door lists. Almost every scalar property has a public ShouldSerialize method that
 * XmlSerializer calls while writing. When that method returns false the element is left out, so
 * null values and, for most strings, empty values never reach the output. Id, State and SelectAll
 * have no such method and are always written. When reading, any element that is absent leaves its
 * property at its construction value: null for most members, but 0 for the int? Fk schedule,
 * synchronisation and relay properties that are initialised here.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;
using System.Collections.Generic;
using System.Xml.Serialization;
using BooleanXmlSerializable = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.BooleanXmlSerializable;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    /// <summary>
    /// The name Controller applies when this type is the document root. When a ControllerDto is
    /// nested inside another serialized type, the attribute on that containing member decides the
    /// element name instead. XmlSerializer builds instances through the implicit public
    /// parameterless constructor, so property initialisers below run before any XML is read.
    /// </summary>
    [XmlRoot(ElementName = "Controller", IsNullable = false)]
    [XmlType(AnonymousType = true)]
    public class ControllerDto
    {
        // ReSharper disable UnusedAutoPropertyAccessor.Global
        
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        /// <summary>
        /// Element names are kept in const strings because attribute arguments must be compile-time
        /// constants. Only the constant's value reaches the XML, so a property can be renamed
        /// freely as long as the string stays the same. Changing the string changes which element
        /// is written and which one is matched on read.
        /// </summary>
        private const string DescriptionStateName = @"State";
        
        /// <summary>
        /// Like Id just above, State has no ShouldSerialize method, so it is written on every call,
        /// even when never assigned. A document without a State element leaves it at
        /// default(StateType). Id likewise reads as 0 when its ID element is missing.
        /// </summary>
        [XmlElement(ElementName = DescriptionStateName)]
        public StateType State { get; set; }
        
        /// <summary>
        /// XmlSerializer finds this method by name, ShouldSerialize followed by the exact property
        /// name, and calls it before writing SiteId. Returning false drops the element. If the
        /// property is renamed and the method is not, the two no longer match and this check stops
        /// applying.
        /// </summary>
        public bool ShouldSerializeSiteId()
        {
            // Worked case: SiteId = 5 produces <SiteID>5</SiteID>, while SiteId = null produces no
            // SiteID element at all. The method plays no part when reading; a missing element
            // simply leaves the property null.
            return SiteId.HasValue;
        }

        [XmlElement(ElementName = "SiteID")]
        public int? SiteId { get; set; }

        private const string DescriptionParentIdName = @"ParentId";

        public bool ShouldSerializeParentId()
        {
            return ParentId.HasValue;
        }

        [XmlElement(ElementName = DescriptionParentIdName)]
        public int? ParentId { get; set; }

        private const string DescriptionAccessDeniedOnFullArea1Name = @"AccessDeniedOnFullArea1";

        /// <summary>
        /// The four numbered area flags are separate elements, each checked on its own. Setting
        /// only AccessDeniedOnFullArea2 writes that one element and none of the other three.
        /// Nothing here requires the set to be filled in together.
        /// </summary>
        public bool ShouldSerializeAccessDeniedOnFullArea1()
        {
            return AccessDeniedOnFullArea1.HasValue;
        }

        [XmlElement(ElementName = DescriptionAccessDeniedOnFullArea1Name)]
        public BooleanXmlSerializable? AccessDeniedOnFullArea1 { get; set; }

        private const string DescriptionAccessDeniedOnFullArea2Name = @"AccessDeniedOnFullArea2";

        public bool ShouldSerializeAccessDeniedOnFullArea2()
        {
            return AccessDeniedOnFullArea2.HasValue;
        }

        [XmlElement(ElementName = DescriptionAccessDeniedOnFullArea2Name)]
        public BooleanXmlSerializable? AccessDeniedOnFullArea2 { get; set; }

        private const string DescriptionAccessDeniedOnFullArea3Name = @"AccessDeniedOnFullArea3";

        public bool ShouldSerializeAccessDeniedOnFullArea3()
        {
            return AccessDeniedOnFullArea3.HasValue;
        }

        [XmlElement(ElementName = DescriptionAccessDeniedOnFullArea3Name)]
        public BooleanXmlSerializable? AccessDeniedOnFullArea3 { get; set; }

        private const string DescriptionAccessDeniedOnFullArea4Name = @"AccessDeniedOnFullArea4";

        public bool ShouldSerializeAccessDeniedOnFullArea4()
        {
            return AccessDeniedOnFullArea4.HasValue;
        }

        [XmlElement(ElementName = DescriptionAccessDeniedOnFullArea4Name)]
        public BooleanXmlSerializable? AccessDeniedOnFullArea4 { get; set; }

        private const string DescriptionAsciiDuressCodeName = @"ASCIIDuressCode";

        /// <summary>
        /// String members in this style use IsNullOrEmpty, so both null and "" are left out and a
        /// blank value is never sent. The Gen2 reader firmware, SSID and PassPhrase members near
        /// the end test only for null, so they do write an empty string.
        /// </summary>
        public bool ShouldSerializeAsciiDuressCode()
        {
            return !string.IsNullOrEmpty(AsciiDuressCode);
        }

        [XmlElement(ElementName = DescriptionAsciiDuressCodeName)]
        public string AsciiDuressCode { get; set; }

        private const string DescriptionAsciiEscapeCodeName = @"ASCIIEscapeCode";

        public bool ShouldSerializeAsciiEscapeCode()
        {
            return !string.IsNullOrEmpty(AsciiEscapeCode);
        }

        [XmlElement(ElementName = @"ASCIIEscapeCode")]
        public string AsciiEscapeCode { get; set; }

        private const string DescriptionCardFamily32Name = @"CardFamily32";

        /// <summary>
        /// XmlSerializer writes a char as its numeric character code, not as a letter. CardFamily32
        /// = 'A' therefore goes out as 65, and on read the element must hold a number. A null value
        /// omits the element.
        /// </summary>
        public bool ShouldSerializeCardFamily32()
        {
            return CardFamily32.HasValue;
        }

        [XmlElement(ElementName = DescriptionCardFamily32Name)]
        public char? CardFamily32 { get; set; }

        private const string DescriptionCardsCounterActivationName = @"CardsCounterActivation";

        public bool ShouldSerializeCardsCounterActivation()
        {
            return CardsCounterActivation.HasValue;
        }

        [XmlElement(ElementName = DescriptionCardsCounterActivationName)]
        public int? CardsCounterActivation { get; set; }

        private const string DescriptionCardsThresholdCount1Name = @"CardsThresholdCount1";

        /// <summary>
        /// Each numbered threshold count is a separate optional int. Nothing here checks ranges or
        /// order between them; for example, CardsThresholdCount1 = 10 with CardsThresholdCount2 = 3
        /// is written as given.
        /// </summary>
        public bool ShouldSerializeCardsThresholdCount1()
        {
            return CardsThresholdCount1.HasValue;
        }

        [XmlElement(ElementName = DescriptionCardsThresholdCount1Name)]
        public int? CardsThresholdCount1 { get; set; }

        private const string DescriptionCardsThresholdCount2Name = @"CardsThresholdCount2";

        public bool ShouldSerializeCardsThresholdCount2()
        {
            return CardsThresholdCount2.HasValue;
        }

        [XmlElement(ElementName = DescriptionCardsThresholdCount2Name)]
        public int? CardsThresholdCount2 { get; set; }

        private const string DescriptionCardsThresholdCount3Name = @"CardsThresholdCount3";

        public bool ShouldSerializeCardsThresholdCount3()
        {
            return CardsThresholdCount3.HasValue;
        }

        [XmlElement(ElementName = DescriptionCardsThresholdCount3Name)]
        public int? CardsThresholdCount3 { get; set; }

        private const string DescriptionCardsThresholdCount4Name = @"CardsThresholdCount4";

        public bool ShouldSerializeCardsThresholdCount4()
        {
            return CardsThresholdCount4.HasValue;
        }

        [XmlElement(ElementName = DescriptionCardsThresholdCount4Name)]
        public int? CardsThresholdCount4 { get; set; }

        private const string DescriptionCommentName = @"Comment";

        /// <summary>
        /// Free-text comment; an empty string is dropped just like null, so setting "" cannot be
        /// told apart from leaving it unset once serialized.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return !string.IsNullOrEmpty(Comment);
        }

        [XmlElement(ElementName = DescriptionCommentName)]
        public string Comment { get; set; }

        private const string DescriptionCtCardsCountThreshold1Name = @"CTCardsCountThreshold1";

        /// <summary>
        /// This enum-valued member is written using the enum's XML names. If it holds an integer
        /// cast to a value that AlarmPriorityCallType does not define, XmlSerializer throws while
        /// writing. Likewise, unrecognised text in the element makes reading fail.
        /// </summary>
        public bool ShouldSerializeCtCardsCountThreshold1()
        {
            return CtCardsCountThreshold1.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtCardsCountThreshold1Name)]
        public AlarmPriorityCallType? CtCardsCountThreshold1 { get; set; }

        private const string DescriptionCtCardsCountThreshold2Name = @"CTCardsCountThreshold2";

        public bool ShouldSerializeCtCardsCountThreshold2()
        {
            return CtCardsCountThreshold2.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtCardsCountThreshold2Name)]
        public AlarmPriorityCallType? CtCardsCountThreshold2 { get; set; }

        private const string DescriptionCtCardsCountThreshold3Name = @"CTCardsCountThreshold3";

        public bool ShouldSerializeCtCardsCountThreshold3()
        {
            return CtCardsCountThreshold3.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtCardsCountThreshold3Name)]
        public AlarmPriorityCallType? CtCardsCountThreshold3 { get; set; }

        private const string DescriptionCtCardsCountThreshold4Name = @"CTCardsCountThreshold4";

        public bool ShouldSerializeCtCardsCountThreshold4()
        {
            return CtCardsCountThreshold4.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtCardsCountThreshold4Name)]
        public AlarmPriorityCallType? CtCardsCountThreshold4 { get; set; }

        private const string DescriptionCtRelayAcPowerName = @"CTRelayACPower";

        /// <summary>
        /// The CTRelay members all share the AlarmPriorityCallType rules given for the threshold
        /// members above. Each is omitted when null. They are serialized independently of the
        /// FKRelay integers further down, so one can be present without the other.
        /// </summary>
        public bool ShouldSerializeCtRelayAcPower()
        {
            return CtRelayAcPower.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayAcPowerName)]
        public AlarmPriorityCallType? CtRelayAcPower { get; set; }

        private const string DescriptionCtRelayBufferFullName = @"CTRelayBufferFull";

        public bool ShouldSerializeCtRelayBufferFull()
        {
            return CtRelayBufferFull.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayBufferFullName)]
        public AlarmPriorityCallType? CtRelayBufferFull { get; set; }

        private const string DescriptionCtRelayCombusDefectName = @"CTRelayCombusDefect";

        public bool ShouldSerializeCtRelayCombusDefect()
        {
            return CtRelayCombusDefect.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayCombusDefectName)]
        public AlarmPriorityCallType? CtRelayCombusDefect { get; set; }

        private const string DescriptionCtRelayCombusFailureName = @"CTRelayCombusFailure";

        public bool ShouldSerializeCtRelayCombusFailure()
        {
            return CtRelayCombusFailure.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayCombusFailureName)]
        public AlarmPriorityCallType? CtRelayCombusFailure { get; set; }

        private const string DescriptionCtRelayCtrlOtherDefectName = @"CTRelayCtrlOtherDefect";

        public bool ShouldSerializeCtRelayCtrlOtherDefect()
        {
            return CtRelayCtrlOtherDefect.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayCtrlOtherDefectName)]
        public AlarmPriorityCallType? CtRelayCtrlOtherDefect { get; set; }

        private const string DescriptionCtRelayElevatorFailureName = @"CTRelayElevatorFailure";

        public bool ShouldSerializeCtRelayElevatorFailure()
        {
            return CtRelayElevatorFailure.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayElevatorFailureName)]
        public AlarmPriorityCallType? CtRelayElevatorFailure { get; set; }

        private const string DescriptionCtRelayLockPowerDefectName = @"CTRelayLockPowerDefect";

        public bool ShouldSerializeCtRelayLockPowerDefect()
        {
            return CtRelayLockPowerDefect.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayLockPowerDefectName)]
        public AlarmPriorityCallType? CtRelayLockPowerDefect { get; set; }

        private const string DescriptionCtRelayLowBatteryName = @"CTRelayLowBattery";

        public bool ShouldSerializeCtRelayLowBattery()
        {
            return CtRelayLowBattery.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayLowBatteryName)]
        public AlarmPriorityCallType? CtRelayLowBattery { get; set; }

        private const string DescriptionCtRelaySlaveFailureName = @"CTRelaySlaveFailure";

        public bool ShouldSerializeCtRelaySlaveFailure()
        {
            return CtRelaySlaveFailure.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelaySlaveFailureName)]
        public AlarmPriorityCallType? CtRelaySlaveFailure { get; set; }

        private const string DescriptionCtRelayTamperAlarmName = @"CTRelayTamperAlarm";

        public bool ShouldSerializeCtRelayTamperAlarm()
        {
            return CtRelayTamperAlarm.HasValue;
        }

        [XmlElement(ElementName = DescriptionCtRelayTamperAlarmName)]
        public AlarmPriorityCallType? CtRelayTamperAlarm { get; set; }

        private const string DescriptionDefineName = @"Define";

        public bool ShouldSerializeDefine()
        {
            return Define.HasValue;
        }

        [XmlElement(ElementName = DescriptionDefineName)]
        public BooleanXmlSerializable? Define { get; set; }

        private const string DescriptionDisableControllerName = @"DisableController";

        /// <summary>
        /// BooleanXmlSerializable is its own type rather than bool, so its XML text is decided by
        /// that type. It does not follow the xs:boolean form used by ShouldEncrypt. A null value
        /// omits the element.
        /// </summary>
        public bool ShouldSerializeDisableController()
        {
            return DisableController.HasValue;
        }

        [XmlElement(ElementName = DescriptionDisableControllerName)]
        public BooleanXmlSerializable? DisableController { get; set; }

        private const string DescriptionDuressOnAccessDeniedName = @"DuressOnAccessDenied";

        public bool ShouldSerializeDuressOnAccessDenied()
        {
            return DuressOnAccessDenied.HasValue;
        }

        [XmlElement(ElementName = DescriptionDuressOnAccessDeniedName)]
        public BooleanXmlSerializable? DuressOnAccessDenied { get; set; }

        private const string DescriptionDuressOnAccessGrantedName = @"DuressOnAccessGranted";

        public bool ShouldSerializeDuressOnAccessGranted()
        {
            return DuressOnAccessGranted.HasValue;
        }

        [XmlElement(ElementName = DescriptionDuressOnAccessGrantedName)]
        public BooleanXmlSerializable? DuressOnAccessGranted { get; set; }

        private const string DescriptionFailsoftDelayName = @"FailsoftDelay";

        /// <summary>
        /// Plain optional integer with no range check here. A negative or zero value is written as
        /// given whenever HasValue is true.
        /// </summary>
        public bool ShouldSerializeFailsoftDelay()
        {
            return FailsoftDelay.HasValue;
        }

        [XmlElement(ElementName = DescriptionFailsoftDelayName)]
        public int? FailsoftDelay { get; set; }

        private const string DescriptionFkacScheduleName = @"FKACSchedule";

        /// <summary>
        /// Unlike the members above, this property starts at 0. On a new instance HasValue is
        /// already true, so &lt;FKACSchedule&gt;0&lt;/FKACSchedule&gt; is written unless a caller
        /// sets it to null explicitly. When reading, a document without the element leaves it at 0
        /// rather than null.
        /// </summary>
        [XmlElement(ElementName = DescriptionFkacScheduleName)]
        public int? FkacSchedule { get; set; } = 0;

        /// <summary>
        /// The method comes after the property here. Declaration order does not affect the lookup,
        /// which is done by name alone.
        /// </summary>
        public bool ShouldSerializeFkacSchedule()
        {
            return FkacSchedule.HasValue;
        }

        private const string DescriptionFkacScheduleAllowExtendedName = @"FKACScheduleAllowExtended";

        /// <summary>
        /// The AllowExtended flags carry no initialiser, so they stay null and are omitted until
        /// assigned. A new DTO therefore writes FKACSchedule as 0 but no FKACScheduleAllowExtended
        /// element.
        /// </summary>
        public bool ShouldSerializeFkacScheduleAllowExtended()
        {
            return FkacScheduleAllowExtended.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkacScheduleAllowExtendedName)]
        public BooleanXmlSerializable? FkacScheduleAllowExtended { get; set; }

        private const string DescriptionFkForgiveSchedule1Name = @"FKForgiveSchedule1";

        /// <summary>
        /// The four forgive schedules each start at 0 for the same reason as FkacSchedule. A
        /// freshly built DTO writes all four as 0. To omit any of them, set it to null.
        /// </summary>
        [XmlElement(ElementName = DescriptionFkForgiveSchedule1Name)]
        public int? FkForgiveSchedule1 { get; set; } = 0;

        public bool ShouldSerializeFkForgiveSchedule1()
        {
            return FkForgiveSchedule1.HasValue;
        }

        private const string DescriptionFkForgiveScheduleAllowExtended1Name = @"FKForgiveScheduleAllowExtended1";

        public bool ShouldSerializeFkForgiveScheduleAllowExtended1()
        {
            return FkForgiveScheduleAllowExtended1.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkForgiveScheduleAllowExtended1Name)]
        public BooleanXmlSerializable? FkForgiveScheduleAllowExtended1 { get; set; }

        private const string DescriptionFkForgiveSchedule2Name = @"FKForgiveSchedule2";

        [XmlElement(ElementName = DescriptionFkForgiveSchedule2Name)]
        public int? FkForgiveSchedule2 { get; set; } = 0;

        public bool ShouldSerializeFkForgiveSchedule2()
        {
            return FkForgiveSchedule2.HasValue;
        }

        private const string DescriptionFkForgiveScheduleAllowExtended2Name = @"FKForgiveScheduleAllowExtended2";

        public bool ShouldSerializeFkForgiveScheduleAllowExtended2()
        {
            return FkForgiveScheduleAllowExtended2.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkForgiveScheduleAllowExtended2Name)]
        public BooleanXmlSerializable? FkForgiveScheduleAllowExtended2 { get; set; }

        private const string DescriptionFkForgiveSchedule3Name = @"FKForgiveSchedule3";

        [XmlElement(ElementName = DescriptionFkForgiveSchedule3Name)]
        public int? FkForgiveSchedule3 { get; set; } = 0;

        public bool ShouldSerializeFkForgiveSchedule3()
        {
            return FkForgiveSchedule3.HasValue;
        }

        private const string DescriptionFkForgiveScheduleAllowExtended3Name = @"FKForgiveScheduleAllowExtended3";

        public bool ShouldSerializeFkForgiveScheduleAllowExtended3()
        {
            return FkForgiveScheduleAllowExtended3.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkForgiveScheduleAllowExtended3Name)]
        public BooleanXmlSerializable? FkForgiveScheduleAllowExtended3 { get; set; }

        private const string DescriptionFkForgiveSchedule4Name = @"FKForgiveSchedule4";

        [XmlElement(ElementName = DescriptionFkForgiveSchedule4Name)]
        public int? FkForgiveSchedule4 { get; set; } = 0;

        public bool ShouldSerializeFkForgiveSchedule4()
        {
            return FkForgiveSchedule4.HasValue;
        }

        private const string DescriptionFkForgiveScheduleAllowExtended4Name = @"FKForgiveScheduleAllowExtended4";

        public bool ShouldSerializeFkForgiveScheduleAllowExtended4()
        {
            return FkForgiveScheduleAllowExtended4.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkForgiveScheduleAllowExtended4Name)]
        public BooleanXmlSerializable? FkForgiveScheduleAllowExtended4 { get; set; }

        private const string DescriptionFkCardsActivateRelayName = @"FKCardsActivateRelay";

        public bool ShouldSerializeFkCardsActivateRelay()
        {
            return FkCardsActivateRelay.HasValue;
        }

        /// <summary>
        /// Initialised to 0, so this element is present by default and a missing element on read
        /// yields 0, not null.
        /// </summary>
        [XmlElement(ElementName = DescriptionFkCardsActivateRelayName)]
        public int? FkCardsActivateRelay { get; set; } = 0;

        /// <summary>
        /// Each FKRelay integer from here down to FKRelayTamperAlarm also starts at 0. For example,
        /// a DTO meant to carry only FKRelayLowBattery = 3 still writes every other FKRelay element
        /// as 0, unless those properties are set to null first.
        /// </summary>
        private const string DescriptionFkRelayAcPowerName = @"FKRelayACPower";

        public bool ShouldSerializeFkRelayAcPower()
        {
            return FkRelayAcPower.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayAcPowerName)]
        public int? FkRelayAcPower { get; set; } = 0;

        private const string DescriptionFkRelayBufferFullName = @"FKRelayBufferFull";

        public bool ShouldSerializeFkRelayBufferFull()
        {
            return FkRelayBufferFull.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayBufferFullName)]
        public int? FkRelayBufferFull { get; set; } = 0;

        private const string DescriptionFkRelayCardsThreshold1Name = @"FKRelayCardsThreshold1";

        public bool ShouldSerializeFkRelayCardsThreshold1()
        {
            return FkRelayCardsThreshold1.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayCardsThreshold1Name)]
        public int? FkRelayCardsThreshold1 { get; set; } = 0;

        private const string DescriptionFkRelayCardsThreshold2Name = @"FKRelayCardsThreshold2";

        public bool ShouldSerializeFkRelayCardsThreshold2()
        {
            return FkRelayCardsThreshold2.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayCardsThreshold2Name)]
        public int? FkRelayCardsThreshold2 { get; set; } = 0;

        private const string DescriptionFkRelayCardsThreshold3Name = @"FKRelayCardsThreshold3";

        public bool ShouldSerializeFkRelayCardsThreshold3()
        {
            return FkRelayCardsThreshold3.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayCardsThreshold3Name)]
        public int? FkRelayCardsThreshold3 { get; set; } = 0;

        private const string DescriptionFkRelayCardsThreshold4Name = @"FKRelayCardsThreshold4";

        public bool ShouldSerializeFkRelayCardsThreshold4()
        {
            return FkRelayCardsThreshold4.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayCardsThreshold4Name)]
        public int? FkRelayCardsThreshold4 { get; set; } = 0;

        private const string DescriptionFkRelayCombusDefectName = @"FKRelayCombusDefect";

        public bool ShouldSerializeFkRelayCombusDefect()
        {
            return FkRelayCombusDefect.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayCombusDefectName)]
        public int? FkRelayCombusDefect { get; set; } = 0;

        private const string DescriptionFkRelayCombusFailureName = @"FKRelayCombusFailure";

        public bool ShouldSerializeFkRelayCombusFailure()
        {
            return FkRelayCombusFailure.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayCombusFailureName)]
        public int? FkRelayCombusFailure { get; set; } = 0;

        private const string DescriptionFkRelayCtrlOtherDefectName = @"FKRelayCtrlOtherDefect";

        public bool ShouldSerializeFkRelayCtrlOtherDefect()
        {
            return FkRelayCtrlOtherDefect.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayCtrlOtherDefectName)]
        public int? FkRelayCtrlOtherDefect { get; set; } = 0;

        private const string DescriptionFkRelayElevatorFailureName = @"FKRelayElevatorFailure";

        public bool ShouldSerializeFkRelayElevatorFailure()
        {
            return FkRelayElevatorFailure.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayElevatorFailureName)]
        public int? FkRelayElevatorFailure { get; set; } = 0;

        private const string DescriptionFkRelayLockPowerDefectName = @"FKRelayLockPowerDefect";

        public bool ShouldSerializeFkRelayLockPowerDefect()
        {
            return FkRelayLockPowerDefect.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayLockPowerDefectName)]
        public int? FkRelayLockPowerDefect { get; set; } = 0;

        private const string DescriptionFkRelayLowBatteryName = @"FKRelayLowBattery";

        public bool ShouldSerializeFkRelayLowBattery()
        {
            return FkRelayLowBattery.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayLowBatteryName)]
        public int? FkRelayLowBattery { get; set; } = 0;

        private const string DescriptionFkRelaySlaveFailureName = @"FKRelaySlaveFailure";

        public bool ShouldSerializeFkRelaySlaveFailure()
        {
            return FkRelaySlaveFailure.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelaySlaveFailureName)]
        public int? FkRelaySlaveFailure { get; set; } = 0;

        private const string DescriptionFkRelayTamperAlarmName = @"FKRelayTamperAlarm";

        public bool ShouldSerializeFkRelayTamperAlarm()
        {
            return FkRelayTamperAlarm.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkRelayTamperAlarmName)]
        public int? FkRelayTamperAlarm { get; set; } = 0;

        private const string DescriptionFkSynchronisationName = @"FKSynchronisation";

        /// <summary>
        /// Starts at 0 like the other Fk integers, so it is written by default. The element names
        /// are matched exactly, so FKSynchronisation and the FKSynchronizationScheduleAllowExtended
        /// name below must be kept letter for letter.
        /// </summary>
        [XmlElement(ElementName = DescriptionFkSynchronisationName)]
        public int? FkSynchronisation { get; set; } = 0;

        public bool ShouldSerializeFkSynchronisation()
        {
            return FkSynchronisation.HasValue;
        }

        private const string DescriptionFkSynchronizationScheduleAllowExtendedName =
            @"FKSynchronizationScheduleAllowExtended";

        public bool ShouldSerializeFkSynchronizationScheduleAllowExtended()
        {
            return FkSynchronizationScheduleAllowExtended.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkSynchronizationScheduleAllowExtendedName)]
        public BooleanXmlSerializable? FkSynchronizationScheduleAllowExtended { get; set; }

        private const string DescriptionFkTamperScheduleName = @"FKTamperSchedule";

        /// <summary>
        /// Also initialised to 0 and therefore written on a new instance. Its AllowExtended flag
        /// below has no initialiser and stays omitted until it is set.
        /// </summary>
        [XmlElement(ElementName = DescriptionFkTamperScheduleName)]
        public int? FkTamperSchedule { get; set; } = 0;

        public bool ShouldSerializeFkTamperSchedule()
        {
            return FkTamperSchedule.HasValue;
        }

        private const string DescriptionFkTamperScheduleAllowExtendedName = @"FKTamperScheduleAllowExtended";

        public bool ShouldSerializeFkTamperScheduleAllowExtended()
        {
            return FkTamperScheduleAllowExtended.HasValue;
        }

        [XmlElement(ElementName = DescriptionFkTamperScheduleAllowExtendedName)]
        public BooleanXmlSerializable? FkTamperScheduleAllowExtended { get; set; }

        private const string DescriptionDoors = @"Doors";

        /// <summary>
        /// The collections have no ShouldSerialize method. A null list writes nothing. An empty
        /// list writes an empty Doors element. Each entry becomes a DoorItem child whose contents
        /// are decided by DoorItemDto. On read, the list is created only when the Doors element is
        /// present, so code using it must allow for null.
        /// </summary>
        [XmlArray(ElementName = DescriptionDoors)]
        [XmlArrayItem(ElementName = @"DoorItem")]
        public List<DoorItemDto> Doors { get; set; }

        private const string DescriptionGraphicName = @"Graphic";

        /// <summary>
        /// Optional integer, written only when set.
        /// </summary>
        public bool ShouldSerializeGraphic()
        {
            return Graphic.HasValue;
        }

        [XmlElement(ElementName = DescriptionGraphicName)]
        public int? Graphic { get; set; }

        private const string DescriptionInputs = @"Inputs";

        /// <summary>
        /// The null and empty rules match Doors: a null list writes nothing, an empty list writes
        /// an empty Inputs element, and each entry is an InputItem.
        /// </summary>
        [XmlArray(ElementName = DescriptionInputs)]
        [XmlArrayItem(ElementName = @"InputItem")]
        public List<InputItemDto> Inputs { get; set; }

        private const string DescriptionOutputs = @"Outputs";

        /// <summary>
        /// Same pattern as Doors, with OutputItem children wrapped in an Outputs element.
        /// </summary>
        [XmlArray(ElementName = DescriptionOutputs)]
        [XmlArrayItem(ElementName = @"OutputItem")]
        public List<OutputItemDto> Outputs { get; set; }

        private const string DescriptionRelays = @"Relays";

        /// <summary>
        /// Same pattern again, with RelayItem children inside Relays. The list stays null after
        /// reading a document that has no Relays element.
        /// </summary>
        [XmlArray(ElementName = DescriptionRelays)]
        [XmlArrayItem(ElementName = @"RelayItem")]
        public List<RelayItemDto> Relays { get; set; }

        private const string DescriptionResistorTypeName = @"ResistorType";

        /// <summary>
        /// Enum-valued like the CT members. An undefined InputResistorType value cannot be written,
        /// and a null value leaves the element out.
        /// </summary>
        public bool ShouldSerializeResistorType()
        {
            return ResistorType.HasValue;
        }

        [XmlElement(ElementName = DescriptionResistorTypeName)]
        public InputResistorType? ResistorType { get; set; }

        private const string DescriptionSecondaryLocalAreaDescription1Name = @"SecondaryLocalAreaDescription1";

        /// <summary>
        /// The four secondary local area descriptions are separate strings, each dropped when null
        /// or empty. Setting only the third writes only SecondaryLocalAreaDescription3.
        /// </summary>
        public bool ShouldSerializeSecondaryLocalAreaDescription1()
        {
            return !string.IsNullOrEmpty(SecondaryLocalAreaDescription1);
        }

        [XmlElement(ElementName = DescriptionSecondaryLocalAreaDescription1Name)]
        public string SecondaryLocalAreaDescription1 { get; set; }

        private const string DescriptionSecondaryLocalAreaDescription2Name = @"SecondaryLocalAreaDescription2";

        public bool ShouldSerializeSecondaryLocalAreaDescription2()
        {
            return !string.IsNullOrEmpty(SecondaryLocalAreaDescription2);
        }

        [XmlElement(ElementName = DescriptionSecondaryLocalAreaDescription2Name)]
        public string SecondaryLocalAreaDescription2 { get; set; }

        private const string DescriptionSecondaryLocalAreaDescription3Name = @"SecondaryLocalAreaDescription3";

        public bool ShouldSerializeSecondaryLocalAreaDescription3()
        {
            return !string.IsNullOrEmpty(SecondaryLocalAreaDescription3);
        }

        [XmlElement(ElementName = DescriptionSecondaryLocalAreaDescription3Name)]
        public string SecondaryLocalAreaDescription3 { get; set; }

        private const string DescriptionSecondaryLocalAreaDescription4Name = @"SecondaryLocalAreaDescription4";

        public bool ShouldSerializeSecondaryLocalAreaDescription4()
        {
            return !string.IsNullOrEmpty(SecondaryLocalAreaDescription4);
        }

        [XmlElement(ElementName = DescriptionSecondaryLocalAreaDescription4Name)]
        public string SecondaryLocalAreaDescription4 { get; set; }

        private const string DescriptionKeypadTypeName = @"KeypadType";

        /// <summary>
        /// Inside this method the name KeypadType binds to the property, so HasValue is the
        /// Nullable check. KtType, KtSubType and GatewayType share the same name with their types
        /// and work the same way.
        /// </summary>
        public bool ShouldSerializeKeypadType()
        {
            return KeypadType.HasValue;
        }

        [XmlElement(ElementName = DescriptionKeypadTypeName)]
        public KeypadType? KeypadType { get; set; }

        private const string DescriptionKtTypeName = @"KTType";

        public bool ShouldSerializeKtType()
        {
            return KtType.HasValue;
        }

        [XmlElement(ElementName = DescriptionKtTypeName)]
        public KtType? KtType { get; set; }

        private const string DescriptionRealKtTypeName = @"RealKTType";

        /// <summary>
        /// RealKtType uses the same KtType enum as KtType but is its own element. Either, both or
        /// neither may be written, and no rule here keeps them equal.
        /// </summary>
        public bool ShouldSerializeRealKtType()
        {
            return RealKtType.HasValue;
        }

        [XmlElement(ElementName = DescriptionRealKtTypeName)]
        public KtType? RealKtType { get; set; }

        private const string DescriptionKtSubTypeName = @"KtSubType";

        public bool ShouldSerializeKtSubType()
        {
            return KtSubType.HasValue;
        }

        [XmlElement(ElementName = DescriptionKtSubTypeName)]
        public KtSubType? KtSubType { get; set; }

        private const string DescriptionPrimaryLocalAreaDescription1Name = @"PrimaryLocalAreaDescription1";

        /// <summary>
        /// The primary local area descriptions follow the same IsNullOrEmpty rule as the secondary
        /// set, one element per number from 1 to 4.
        /// </summary>
        public bool ShouldSerializePrimaryLocalAreaDescription1()
        {
            return !string.IsNullOrEmpty(PrimaryLocalAreaDescription1);
        }

        [XmlElement(ElementName = DescriptionPrimaryLocalAreaDescription1Name)]
        public string PrimaryLocalAreaDescription1 { get; set; }

        private const string DescriptionPrimaryLocalAreaDescription2Name = @"PrimaryLocalAreaDescription2";

        public bool ShouldSerializePrimaryLocalAreaDescription2()
        {
            return !string.IsNullOrEmpty(PrimaryLocalAreaDescription2);
        }

        [XmlElement(ElementName = DescriptionPrimaryLocalAreaDescription2Name)]
        public string PrimaryLocalAreaDescription2 { get; set; }

        private const string DescriptionPrimaryLocalAreaDescription3Name = @"PrimaryLocalAreaDescription3";

        public bool ShouldSerializePrimaryLocalAreaDescription3()
        {
            return !string.IsNullOrEmpty(PrimaryLocalAreaDescription3);
        }

        [XmlElement(ElementName = DescriptionPrimaryLocalAreaDescription3Name)]
        public string PrimaryLocalAreaDescription3 { get; set; }

        private const string DescriptionPrimaryLocalAreaDescription4Name = @"PrimaryLocalAreaDescription4";

        public bool ShouldSerializePrimaryLocalAreaDescription4()
        {
            return !string.IsNullOrEmpty(PrimaryLocalAreaDescription4);
        }

        [XmlElement(ElementName = DescriptionPrimaryLocalAreaDescription4Name)]
        public string PrimaryLocalAreaDescription4 { get; set; }

        private const string DescriptionPrimaryNameName = @"PrimaryName";

        /// <summary>
        /// PrimaryName and SecondaryName further down are both dropped when empty. A record can be
        /// serialized with no name at all.
        /// </summary>
        public bool ShouldSerializePrimaryName()
        {
            return !string.IsNullOrEmpty(PrimaryName);
        }

        [XmlElement(ElementName = DescriptionPrimaryNameName)]
        public string PrimaryName { get; set; }

        private const string DescriptionReaderDriverName1Name = @"ReaderDriverName1";

        /// <summary>
        /// The eight reader driver names are independent strings. Only the non-empty ones appear,
        /// and each keeps its own numbered element name, so positions are not shifted when earlier
        /// entries are blank.
        /// </summary>
        public bool ShouldSerializeReaderDriverName1()
        {
            return !string.IsNullOrEmpty(ReaderDriverName1);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName1Name)]
        public string ReaderDriverName1 { get; set; }

        private const string DescriptionReaderDriverName2Name = @"ReaderDriverName2";

        public bool ShouldSerializeReaderDriverName2()
        {
            return !string.IsNullOrEmpty(ReaderDriverName2);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName2Name)]
        public string ReaderDriverName2 { get; set; }

        private const string DescriptionReaderDriverName3Name = @"ReaderDriverName3";

        public bool ShouldSerializeReaderDriverName3()
        {
            return !string.IsNullOrEmpty(ReaderDriverName3);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName3Name)]
        public string ReaderDriverName3 { get; set; }

        private const string DescriptionReaderDriverName4Name = @"ReaderDriverName4";

        public bool ShouldSerializeReaderDriverName4()
        {
            return !string.IsNullOrEmpty(ReaderDriverName4);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName4Name)]
        public string ReaderDriverName4 { get; set; }

        private const string DescriptionReaderDriverName5Name = @"ReaderDriverName5";

        public bool ShouldSerializeReaderDriverName5()
        {
            return !string.IsNullOrEmpty(ReaderDriverName5);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName5Name)]
        public string ReaderDriverName5 { get; set; }

        private const string DescriptionReaderDriverName6Name = @"ReaderDriverName6";

        public bool ShouldSerializeReaderDriverName6()
        {
            return !string.IsNullOrEmpty(ReaderDriverName6);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName6Name)]
        public string ReaderDriverName6 { get; set; }

        private const string DescriptionReaderDriverName7Name = @"ReaderDriverName7";

        public bool ShouldSerializeReaderDriverName7()
        {
            return !string.IsNullOrEmpty(ReaderDriverName7);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName7Name)]
        public string ReaderDriverName7 { get; set; }

        private const string DescriptionReaderDriverName8Name = @"ReaderDriverName8";

        public bool ShouldSerializeReaderDriverName8()
        {
            return !string.IsNullOrEmpty(ReaderDriverName8);
        }

        [XmlElement(ElementName = DescriptionReaderDriverName8Name)]
        public string ReaderDriverName8 { get; set; }

        private const string DescriptionSecondaryNameName = @"SecondaryName";

        public bool ShouldSerializeSecondaryName()
        {
            return !string.IsNullOrEmpty(SecondaryName);
        }

        [XmlElement(ElementName = DescriptionSecondaryNameName)]
        public string SecondaryName { get; set; }

        private const string DescriptionSerialNumberName = @"SerialNumber";

        /// <summary>
        /// The serial number is kept as text and written exactly as given. No format or length
        /// check happens here, and an empty value is omitted.
        /// </summary>
        public bool ShouldSerializeSerialNumber()
        {
            return !string.IsNullOrEmpty(SerialNumber);
        }

        [XmlElement(ElementName = DescriptionSerialNumberName)]
        public string SerialNumber { get; set; }

        private const string DescriptionSynchronizationTypeName = @"SynchronizationType";

        /// <summary>
        /// Typed with the AntiPassbackType enum, so only values defined in that enum can be
        /// written. A null value omits the element.
        /// </summary>
        public bool ShouldSerializeSynchronizationType()
        {
            return SynchronizationType.HasValue;
        }

        [XmlElement(ElementName = DescriptionSynchronizationTypeName)]
        public AntiPassbackType? SynchronizationType { get; set; }

        private const string DescriptionVideoViewName = @"VideoView";

        public bool ShouldSerializeVideoView()
        {
            return VideoView.HasValue;
        }

        [XmlElement(ElementName = DescriptionVideoViewName)]
        public int? VideoView { get; set; }

        private const string DescriptionVitalLedName = @"VitalLED";

        /// <summary>
        /// VitalLED and StatusLEDs are plain optional integers. Their element names use upper-case
        /// LED, and the case must match on read.
        /// </summary>
        public bool ShouldSerializeVitalLed()
        {
            return VitalLed.HasValue;
        }

        [XmlElement(ElementName = DescriptionVitalLedName)]
        public int? VitalLed { get; set; }

        private const string DescriptionStatusLedsName = @"StatusLEDs";

        public bool ShouldSerializeStatusLeds()
        {
            return StatusLeds.HasValue;
        }

        [XmlElement(ElementName = DescriptionStatusLedsName)]
        public int? StatusLeds { get; set; }

        private const string DescriptionExitDoor1Name = @"ExitDoor1";

        /// <summary>
        /// The four ExitDoor entries are optional OnOffState values, one element per number, each
        /// skipped when null.
        /// </summary>
        public bool ShouldSerializeExitDoor1()
        {
            return ExitDoor1.HasValue;
        }

        [XmlElement(ElementName = DescriptionExitDoor1Name)]
        public OnOffState? ExitDoor1 { get; set; }

        private const string DescriptionExitDoor2Name = @"ExitDoor2";

        public bool ShouldSerializeExitDoor2()
        {
            return ExitDoor2.HasValue;
        }

        [XmlElement(ElementName = DescriptionExitDoor2Name)]
        public OnOffState? ExitDoor2 { get; set; }

        private const string DescriptionExitDoor3Name = @"ExitDoor3";

        public bool ShouldSerializeExitDoor3()
        {
            return ExitDoor3.HasValue;
        }

        [XmlElement(ElementName = DescriptionExitDoor3Name)]
        public OnOffState? ExitDoor3 { get; set; }

        private const string DescriptionExitDoor4Name = @"ExitDoor4";

        public bool ShouldSerializeExitDoor4()
        {
            return ExitDoor4.HasValue;
        }

        [XmlElement(ElementName = DescriptionExitDoor4Name)]
        public OnOffState? ExitDoor4 { get; set; }

        private const string DescriptionWaitForSecondAccessCardName= @"WaitForSecondAccessCard";

        /// <summary>
        /// Optional integer with no range check here. Zero is written because only null is skipped.
        /// </summary>
        public bool ShouldSerializeWaitForSecondAccessCard()
        {
            return WaitForSecondAccessCard.HasValue;
        }

        [XmlElement(ElementName = DescriptionWaitForSecondAccessCardName)]
        public int? WaitForSecondAccessCard { get; set; }

        private const string DescriptionNoExtendedSchedule = @"NoExtendedSchedule";

        public bool ShouldSerializeNoExtendedSchedule()
        {
            return NoExtendedSchedule.HasValue;
        }

        [XmlElement(ElementName = DescriptionNoExtendedSchedule)]
        public BooleanXmlSerializable? NoExtendedSchedule { get; set; }

        private const string DescriptionFirmwareVersionName = @"FirmwareVersion";

        /// <summary>
        /// The firmware version is omitted when null or empty. Compare
        /// SmartCardReaderFirmwareVersionGen2 below, which writes an empty string.
        /// </summary>
        public bool ShouldSerializeFirmwareVersion()
        {
            return !string.IsNullOrEmpty(FirmwareVersion);
        }

        [XmlElement(ElementName = DescriptionFirmwareVersionName)]
        public string FirmwareVersion { get; set; }

        private const string DescriptionSelectAllName = @"SelectAll";

        /// <summary>
        /// SelectAll has neither a nullable type nor a ShouldSerialize method. It is therefore
        /// written on every serialization, even when never assigned. A document without the element
        /// leaves it at default(BooleanXmlSerializable).
        /// </summary>
        [XmlElement(ElementName = DescriptionSelectAllName)]
        public BooleanXmlSerializable SelectAll { get; set; }

        private const string DescriptionModuleItems = @"ModuleItems";

        /// <summary>
        /// Follows the Doors rules: a null list is omitted, an empty list gives an empty
        /// ModuleItems element, and the entries are ModuleItem children.
        /// </summary>
        [XmlArray(ElementName = DescriptionModuleItems)]
        [XmlArrayItem(ElementName = @"ModuleItem")]
        public List<ModuleItemDto> ModuleItems { get; set; }

        /// <summary>
        /// The reader protocol, written by its enum name (None, OSDP, OSDP_IO_SMART...); left out when unset.
        /// </summary>
        [XmlElement(ElementName = @"ReaderCommunicationProtocolType")]
        public InputReaderCommunicationProtocolType? ReaderCommunicationProtocolType { get; set; }

        public bool ShouldSerializeReaderCommunicationProtocolType() => ReaderCommunicationProtocolType.HasValue;

        /// <summary>
        /// Infrastructure.Queries is resolved relative to the enclosing
        /// Renvenor.Entrapass.SmartService.Client namespace, the same place BooleanXmlSerializable
        /// comes from. Both OSDP lists follow the null and empty rules described at Doors.
        /// </summary>
        [XmlArray(ElementName = @"ModuleOSDPItems")]
        [XmlArrayItem(ElementName = @"ModuleOSDPItem")]
        public List<Infrastructure.Queries.ModuleOSDPItemDto> ModuleOSDPItems { get; set; }

        /// <summary>
        /// Each entry becomes a ModuleIoSmartOSDPItem element inside ModuleIoSmartOSDPItems. A null
        /// list leaves the wrapper out entirely.
        /// </summary>
        [XmlArray(ElementName = @"ModuleIoSmartOSDPItems")]
        [XmlArrayItem(ElementName = @"ModuleIoSmartOSDPItem")]
        public List<Infrastructure.Queries.ModuleIoSmartOSDPItemDto> ModuleIoSmartOSDPItems { get; set; }

        [XmlElement(ElementName = @"SmartCardReaderFirmwareVersionGen2")]
        public string SmartCardReaderFirmwareVersionGen2 { get; set; }

        /// <summary>
        /// This member is tested against null only. Setting it to "" writes an empty
        /// SmartCardReaderFirmwareVersionGen2 element, unlike FirmwareVersion, which drops "".
        /// </summary>
        public bool ShouldSerializeSmartCardReaderFirmwareVersionGen2() => SmartCardReaderFirmwareVersionGen2 != null;

        [XmlElement(ElementName = @"SSID")]
        public string SSID { get; set; }

        /// <summary>
        /// Null check only, so an empty SSID is still written as an empty element.
        /// </summary>
        public bool ShouldSerializeSSID() => SSID != null;

        [XmlElement(ElementName = @"PassPhrase")]
        public string PassPhrase { get; set; }

        /// <summary>
        /// Same null-only rule as SSID. The value is written as plain element text, and no
        /// transformation happens in this class.
        /// </summary>
        public bool ShouldSerializePassPhrase() => PassPhrase != null;

        [XmlElement(ElementName = @"ShouldEncrypt")]
        public bool? ShouldEncrypt { get; set; }

        /// <summary>
        /// A plain bool? is written in xs:boolean form as true or false, not through
        /// BooleanXmlSerializable. The element is left out when null.
        /// </summary>
        public bool ShouldSerializeShouldEncrypt() => ShouldEncrypt.HasValue;

        private const string DescriptionIntegrationIDName = @"IntegrationID";

        /// <summary>
        /// The lookup uses the property name IntegrationId, not the element name IntegrationID. The
        /// different capitalisation of the XML name therefore does not break the match.
        /// </summary>
        public bool ShouldSerializeIntegrationId()
        {
            return IntegrationId.HasValue;
        }

        [XmlElement(ElementName = DescriptionIntegrationIDName)]
        public int? IntegrationId { get; set; }

        private const string DescriptionLicenseDoorPanelFormatValueName = @"LicenseDoorPanelFormatValue";

        /// <summary>
        /// The license door panel strings each follow the IsNullOrEmpty rule and are written only
        /// when they hold text.
        /// </summary>
        public bool ShouldSerializeLicenseDoorPanelFormatValue()
        {
            return !string.IsNullOrEmpty(LicenseDoorPanelFormatValue);
        }

        [XmlElement(ElementName = DescriptionLicenseDoorPanelFormatValueName)]
        public string LicenseDoorPanelFormatValue { get; set; }

        private const string DescriptionNumberOfLicenseDoor = @"NumberOfLicenseDoor";

        public bool ShouldSerializeNumberOfLicenseDoor()
        {
            // NumberOfLicenseDoor, NumberOfLicenseDoorAvailable and NumberOfLicenseDoorMaximum are
            // separate optional counts. No rule here ties them together, so an available count
            // above the maximum is written unchanged.
            return NumberOfLicenseDoor.HasValue;
        }

        [XmlElement(ElementName = DescriptionNumberOfLicenseDoor)]
        public int? NumberOfLicenseDoor { get; set; }

        private const string DescriptionNumberOfLicenseDoorAvailable = @"NumberOfLicenseDoorAvailable";

        public bool ShouldSerializeNumberOfLicenseDoorAvailable()
        {
            return NumberOfLicenseDoorAvailable.HasValue;
        }

        [XmlElement(ElementName = DescriptionNumberOfLicenseDoorAvailable)]
        public int? NumberOfLicenseDoorAvailable { get; set; }

        private const string DescriptionNumberOfLicenseDoorMaximum = @"NumberOfLicenseDoorMaximum";

        public bool ShouldSerializeNumberOfLicenseDoorMaximum()
        {
            return NumberOfLicenseDoorMaximum.HasValue;
        }

        [XmlElement(ElementName = DescriptionNumberOfLicenseDoorMaximum)]
        public int? NumberOfLicenseDoorMaximum { get; set; }

        private const string DescriptionLicenseDoorPanelId = @"LicenseDoorPanelId";

        public bool ShouldSerializeLicenseDoorPanelId()
        {
            return LicenseDoorPanelId.HasValue;
        }

        /// <summary>
        /// Optional integer, dropped only when null, so a panel id of 0 is still written.
        /// </summary>
        [XmlElement(ElementName = DescriptionLicenseDoorPanelId)]
        public int? LicenseDoorPanelId { get; set; }

        private const string DescriptionLicenseDoorPanelDevice = @"LicenseDoorPanelDevice";

        public bool ShouldSerializeLicenseDoorPanelDevice()
        {
            return !string.IsNullOrEmpty(LicenseDoorPanelDevice);
        }

        [XmlElement(ElementName = DescriptionLicenseDoorPanelDevice)]
        public string LicenseDoorPanelDevice { get; set; }

        private const string DescriptionLicenseDoorPanelFormatDescription = @"LicenseDoorPanelFormatDescription";

        public bool ShouldSerializeLicenseDoorPanelFormatDescription()
        {
            return !string.IsNullOrEmpty(LicenseDoorPanelFormatDescription);
        }

        [XmlElement(ElementName = DescriptionLicenseDoorPanelFormatDescription)]
        public string LicenseDoorPanelFormatDescription { get; set; }

        private const string DescriptionLicenseDoorPanelFormat = @"LicenseDoorPanelFormat";

        public bool ShouldSerializeLicenseDoorPanelFormat()
        {
            return !string.IsNullOrEmpty(LicenseDoorPanelFormat);
        }

        [XmlElement(ElementName = DescriptionLicenseDoorPanelFormat)]
        public string LicenseDoorPanelFormat { get; set; }

        private const string DescriptionLicenseDoorFormatDescription = @"LicenseDoorFormatDescription";

        public bool ShouldSerializeLicenseDoorFormatDescription()
        {
            return !string.IsNullOrEmpty(LicenseDoorFormatDescription);
        }

        [XmlElement(ElementName = DescriptionLicenseDoorFormatDescription)]
        public string LicenseDoorFormatDescription { get; set; }

        private const string DescriptionLicenseDoorFormat = @"LicenseDoorFormat";

        public bool ShouldSerializeLicenseDoorFormat()
        {
            return !string.IsNullOrEmpty(LicenseDoorFormat);
        }

        [XmlElement(ElementName = DescriptionLicenseDoorFormat)]
        public string LicenseDoorFormat { get; set; }

        private const string DescriptionLicenseDoorIsDoorContact = @"LicenseDoorIsDoorContact";

        public bool ShouldSerializeLicenseDoorIsDoorContact()
        {
            return LicenseDoorIsDoorContact.HasValue;
        }

        [XmlElement(ElementName = DescriptionLicenseDoorIsDoorContact)]
        public BooleanXmlSerializable? LicenseDoorIsDoorContact { get; set; }
        
        private const string DescriptionLicenseDoorIsRex = @"LicenseDoorIsREX";

        /// <summary>
        /// The element name is LicenseDoorIsREX with upper-case REX, while the property uses Rex.
        /// Only the element name has to match the XML, and it is matched case-sensitively.
        /// </summary>
        public bool ShouldSerializeLicenseDoorIsRex()
        {
            return LicenseDoorIsRex.HasValue;
        }

        [XmlElement(ElementName = DescriptionLicenseDoorIsRex)]
        public BooleanXmlSerializable? LicenseDoorIsRex { get; set; }

        private const string DescriptionLicenseDoorsToDelete = @"LicenseDoorsToDelete";

        /// <summary>
        /// Entries are written and read as LicenseDoortoDelete elements, with a lower-case t. A
        /// document using any other capitalisation for the items would not fill this list. A null
        /// list omits the wrapper element.
        /// </summary>
        [XmlArray(ElementName = DescriptionLicenseDoorsToDelete)]
        [XmlArrayItem(ElementName = @"LicenseDoortoDelete")]
        public List<LicenseDoorToDeleteDto> LicenseDoorsToDelete { get; set; }

        private const string DescriptionLicenseDoors = @"LicenseDoors";

        /// <summary>
        /// Same pattern as the other collections, with LicenseDoor children inside LicenseDoors.
        /// </summary>
        [XmlArray(ElementName = DescriptionLicenseDoors)]
        [XmlArrayItem(ElementName = @"LicenseDoor")]
        public List<LicenseDoorItemDto> LicenseDoors { get; set; }

        private const string DescriptionGatewayTypeName = @"GatewayType";

        public bool ShouldSerializeGatewayType()
        {
            return GatewayType.HasValue;
        }


        /// <summary>
        /// GatewayType is enum-valued and omitted when null. An undefined value of the enum cannot
        /// be written.
        /// </summary>
        [XmlElement(ElementName = DescriptionGatewayTypeName)]
        public GatewayType? GatewayType { get; set; }

        private const string DescriptionReaderTemplateIdName = @"ReaderTemplateId";

        /// <summary>
        /// Optional template id, written whenever it has a value, including 0.
        /// </summary>
        public bool ShouldSerializeReaderTemplateId()
        {
            return ReaderTemplateId.HasValue;
        }

        [XmlElement(ElementName = DescriptionReaderTemplateIdName)]
        public int? ReaderTemplateId { get; set; }

        private const string DescriptionRs485BaudRateName = @"RS485BaudRate";

        public bool ShouldSerializeRs485BaudRate()
        {
            return !string.IsNullOrEmpty(Rs485BaudRate);
        }

        /// <summary>
        /// The baud rate is held as text rather than a number. It is written exactly as given, for
        /// example "9600", with no parsing or range check here. An empty string is omitted like
        /// null.
        /// </summary>
        [XmlElement(ElementName = DescriptionRs485BaudRateName)]
        public string Rs485BaudRate { get; set; }

        // ReSharper restore UnusedAutoPropertyAccessor.Global
    }
}
