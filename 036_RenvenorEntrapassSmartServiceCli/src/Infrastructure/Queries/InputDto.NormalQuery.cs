/*
 * Defines the XML shapes for an input: the full editable record, its feature block and its state
 * row, plus a query that PUTs to the InputNormal endpoint. InputDto pairs almost every property
 * with a public ShouldSerialize method, which XmlSerializer calls while writing. An unset nullable
 * or null string is therefore left out, so an InputDto with only a few properties set yields a
 * body holding only those elements plus the two that are always written. On reading, XmlSerializer
 * ignores these methods, and any element absent from the reply leaves its property at null.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{

    /// <summary>
    /// Root element Input, in no namespace; XmlSerializer throws when asked to read a document
    /// whose root has another name. InputType and KTType are the only properties here with neither
    /// a Nullable wrapper nor a ShouldSerialize method, so they are written every time, holding the
    /// EnumSerializer default when never assigned.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Input", Namespace = "", IsNullable = false)]
    public class InputDto : DataComponentDto
    {

        /// <summary>
        /// Each int? in this class is left out only when it has no value; a value of 0 is written,
        /// so 0 and unset stay distinct in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ParentId")]
        public int? ParentId
        {
            get;
            set;
        }

        /// <summary>
        /// String properties are tested against null only: Comment set to an empty string still
        /// produces an empty Comment element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Comment")]
        public string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Leaving CtRelayInputAlarm null keeps the element out, while any assigned
        /// AlarmPriorityCalls value, the enum's first member included, is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayInputAlarm")]
        public EnumSerializer<AlarmPriorityCalls>? CtRelayInputAlarm
        {
            get;
            set;
        }

        /// <summary>
        /// A BooleanXmlSerializable? that holds false still has a value and is written; only null
        /// omits Define.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Define")]
        public BooleanXmlSerializable? Define
        {
            get;
            set;
        }

        /// <summary>
        /// System.Nullable&lt;int&gt; is the same type as the int? used on other properties, so
        /// DelayBeforeUnshunt follows the same HasValue rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DelayBeforeUnshunt")]
        public System.Nullable<int> DelayBeforeUnshunt
        {
            get;
            set;
        }

        /// <summary>
        /// FKElevatorSchedule and FKElevatorScheduleAllowExtended have separate methods, so either
        /// can be sent without the other; nothing in this class links them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKElevatorSchedule")]
        public int? FKElevatorSchedule
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKElevatorScheduleAllowExtended")]
        public BooleanXmlSerializable? FKElevatorScheduleAllowExtended
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKFloorGroup")]
        public int? FKFloorGroup
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKInputActivateRelay")]
        public int? FKInputActivateRelay
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKInputShuntInput")]
        public int? FKInputShuntInput
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKMonitorSchedule")]
        public int? FKMonitorSchedule
        {
            get;
            set;
        }

        /// <summary>
        /// Same independence as the elevator pair: FKMonitorScheduleAllowExtended may be written
        /// while FKMonitorSchedule is null, and the reverse.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKMonitorScheduleAllowExtended")]
        public BooleanXmlSerializable? FKMonitorScheduleAllowExtended
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKRelayInputAlarm")]
        public int? FKRelayInputAlarm
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("Graphic")]
        public int? Graphic
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("InputActivated")]
        public EnumSerializer<InputActivated>? InputActivated
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("InputCondition")]
        public EnumSerializer<NormalConditions>? InputCondition
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("InputRelayDelay")]
        public System.Nullable<int> InputRelayDelay
        {
            get;
            set;
        }

        /// <summary>
        /// With no ShouldSerialize method, an InputDto built only to change PrimaryName still
        /// carries an InputType element in its XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("InputType")]
        public EnumSerializer<InputTypes> InputType
        {
            get;
            set;
        }

        /// <summary>
        /// KTType is always written, like InputType; unlike them, SelectCab and InputCondition drop
        /// out when left null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KTType")]
        public EnumSerializer<KTTypes> KTType
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("NoExtendedSchedule")]
        public BooleanXmlSerializable? NoExtendedSchedule
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("NormalReturnDelay")]
        public System.Nullable<int> NormalReturnDelay
        {
            get;
            set;
        }

        /// <summary>
        /// PrimaryName and SecondaryName are gated separately, so one name can be sent while the
        /// other stays out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PrimaryName")]
        public string PrimaryName
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ReportNoSupervisedZone")]
        public BooleanXmlSerializable? ReportNoSupervisedZone
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ResetTempoShunt")]
        public BooleanXmlSerializable? ResetTempoShunt
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ResponseDelay")]
        public System.Nullable<int> ResponseDelay
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ReturnResponseDelay")]
        public System.Nullable<int> ReturnResponseDelay
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("SecondaryName")]
        public string SecondaryName
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("SelectCab")]
        public EnumSerializer<SelectCabs>? SelectCab
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("SIACode")]
        public string SIACode
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("TempoActivateRelay")]
        public BooleanXmlSerializable? TempoActivateRelay
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("TempoShunt")]
        public BooleanXmlSerializable? TempoShunt
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("VideoView")]
        public int? VideoView
        {
            get;
            set;
        }

        /// <summary>
        /// ExternalDoor also appears on InputFeaturesDto below, with the same null test.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExternalDoor")]
        public string ExternalDoor
        {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer finds this method only by its name, ShouldSerialize followed by the
        /// property name, and needs it public and returning bool. Renaming ParentId without
        /// renaming the method leaves ParentId ungated, so a null ParentId would then be written as
        /// a nil element instead of omitted.
        /// </summary>
        public bool ShouldSerializeParentId()
        {
            // HasValue rather than a comparison with 0, so a ParentId of 0 is sent and only an
            // unassigned one is left out.
            return ParentId.HasValue;
        }
        public bool ShouldSerializeComment()
        {
            // Null test, not an emptiness test: a blank or whitespace Comment passes and is
            // written.
            return Comment != null;
        }
        public bool ShouldSerializeCtRelayInputAlarm()
        {
            return CtRelayInputAlarm.HasValue;
        }

        public bool ShouldSerializeDefine()
        {
            // Returns true for a Define holding false, so assigning false is how a caller sends
            // false, and null is how it sends nothing.
            return Define.HasValue;
        }
        public bool ShouldSerializeDelayBeforeUnshunt()
        {
            return DelayBeforeUnshunt.HasValue;
        }
        public bool ShouldSerializeFKElevatorSchedule()
        {
            return FKElevatorSchedule.HasValue;
        }

        public bool ShouldSerializeFKElevatorScheduleAllowExtended()
        {
            return FKElevatorScheduleAllowExtended.HasValue;
        }

        public bool ShouldSerializeFKFloorGroup()
        {
            return FKFloorGroup.HasValue;
        }
        public bool ShouldSerializeFKInputActivateRelay()
        {
            return FKInputActivateRelay.HasValue;
        }
        public bool ShouldSerializeFKInputShuntInput()
        {
            return FKInputShuntInput.HasValue;
        }

        public bool ShouldSerializeFKMonitorSchedule()
        {
            return FKMonitorSchedule.HasValue;
        }
        public bool ShouldSerializeFKMonitorScheduleAllowExtended()
        {
            return FKMonitorScheduleAllowExtended.HasValue;
        }
        public bool ShouldSerializeFKRelayInputAlarm()
        {
            return FKRelayInputAlarm.HasValue;
        }
        public bool ShouldSerializeGraphic()
        {
            return Graphic.HasValue;
        }
        public bool ShouldSerializeInputActivated()
        {
            // HasValue on a nullable EnumSerializer<InputActivated> only asks whether a wrapper
            // was assigned, never which member it holds.
            return InputActivated.HasValue;
        }
        public bool ShouldSerializeInputCondition()
        {
            return InputCondition.HasValue;
        }

        public bool ShouldSerializeInputRelayDelay()
        {
            return InputRelayDelay.HasValue;
        }

        public bool ShouldSerializeNoExtendedSchedule()
        {
            return NoExtendedSchedule.HasValue;
        }

        public bool ShouldSerializeNormalReturnDelay()
        {
            return NormalReturnDelay.HasValue;
        }
        /// <summary>
        /// Example: with PrimaryName set to Door 1 and every other property left unset, this
        /// returns true while each other ShouldSerialize method returns false, so among this
        /// class's own elements only PrimaryName, InputType and KTType are written.
        /// </summary>
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }
        
        public bool ShouldSerializeReportNoSupervisedZone()
        {
            return ReportNoSupervisedZone.HasValue;
        }

        public bool ShouldSerializeResetTempoShunt()
        {
            return ResetTempoShunt.HasValue;
        }

        public bool ShouldSerializeResponseDelay()
        {
            return ResponseDelay.HasValue;
        }
        public bool ShouldSerializeReturnResponseDelay()
        {
            return ReturnResponseDelay.HasValue;
        }
        public bool ShouldSerializeSecondaryName()
        {
            // SecondaryName follows the same null rule as PrimaryName and is checked independently
            // of it.
            return SecondaryName != null;
        }
        public bool ShouldSerializeSelectCab()
        {
            return SelectCab.HasValue;
        }
        public bool ShouldSerializeSIACode()
        {
            // SIACode is a string, so any non-null text is written as given, with no format check
            // in this class.
            return SIACode != null;
        }
        public bool ShouldSerializeTempoActivateRelay()
        {
            return TempoActivateRelay.HasValue;
        }

        public bool ShouldSerializeTempoShunt()
        {
            return TempoShunt.HasValue;
        }
        public bool ShouldSerializeVideoView()
        {
            return VideoView.HasValue;
        }
        public bool ShouldSerializeExternalDoor()
        {
            // Last of the 32 ShouldSerialize methods in InputDto, one for every property except
            // InputType and KTType.
            return ExternalDoor != null;
        }

    }

    /// <summary>
    /// Root InputFeatures. InputID is a plain int with no ShouldSerialize method, so it is always
    /// written, as 0 when never set; STValue and ExternalDoor are written only when non-null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "InputFeatures", Namespace = "", IsNullable = false)]
    public class InputFeaturesDto : DeviceFeaturesDto
    {
        [System.Xml.Serialization.XmlElementAttribute("InputID")]
        public int InputID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("STValue")]
        public string STValue
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ExternalDoor")]
        public string ExternalDoor
        {
            get;
            set;
        }

        public bool ShouldSerializeSTValue()
        {
            // An empty STValue passes this test and is written as an empty element.
            return STValue != null;
        }
        public bool ShouldSerializeExternalDoor()
        {
            return ExternalDoor != null;
        }
    }

    /// <summary>
    /// Root InputItem. InputState and MonitoringScheduleID are non-nullable and have no
    /// ShouldSerialize methods, so both are always written, and when read from XML that lacks them
    /// they keep their type defaults.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "InputItem", Namespace = "", IsNullable = false)]
    public class InputItemDto : DeviceItemDto
    {
        [System.Xml.Serialization.XmlElementAttribute("InputState")]
        public EnumSerializer<NormalConditions> InputState
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("MonitoringScheduleID")]
        public int MonitoringScheduleID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same request shape as InputNoSupervisionCommandQuery, but against the InputNormal endpoint:
    /// a PUT with id as a URL parameter, no body argument, and the reply read as
    /// ServiceCommandResultDto.
    /// </summary>
    public class InputNormalCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        public InputNormalCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // ExecuteAsync is not async: it returns the task from SendAsync directly and passes
            // the cancellation token straight through to it.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("InputNormal")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
