using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Inputs
{
    /// <summary>
    ///    Data for input object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Input", IsNullable = false)]
    public class InputDto
    {
        /// <summary>
        ///    The item id.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        /// <summary>
        ///    The comment.
        /// </summary>
        [XmlElement(ElementName = "Comment")]
        public string Comment { get; set; }

        /// <summary>
        ///    The primary name.
        /// </summary>
        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        /// <summary>
        ///    The secondary name.
        /// </summary>
        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        /// <summary>
        ///    The input condition.
        /// </summary>
        [XmlElement(ElementName = "InputCondition")]
        public string InputCondition { get; set; }

        /// <summary>
        ///    The activated condition.
        /// </summary>
        [XmlElement(ElementName = "ActivatedCondition")]
        public string ActivatedCondition { get; set; }

        /// <summary>
        ///    The response delay.
        /// </summary>
        [XmlElement(ElementName = "ResponseDelay")]
        public string ResponseDelay { get; set; }

        /// <summary>
        ///    The activate.
        /// </summary>
        [XmlElement(ElementName = "FKInputActivateRelay")]
        public string FkInputActivateRelay { get; set; }

        /// <summary>
        ///    The input relay delay.
        /// </summary>
        [XmlElement(ElementName = "InputRelayDelay")]
        public string InputRelayDelay { get; set; }

        /// <summary>
        ///    The normal return delay.
        /// </summary>
        [XmlElement(ElementName = "NormalReturnDelay")]
        public string NormalReturnDelay { get; set; }

        /// <summary>
        ///    The reset delay for shunt temporarily.
        /// </summary>
        [XmlElement(ElementName = "ResetDelayForShuntTemporarily")]
        public string ResetDelayForShuntTemporarily { get; set; }

        /// <summary>
        ///    The delay befor unshunt.
        /// </summary>
        [XmlElement(ElementName = "DelayBeforeUnshunt")]
        public string DelayBeforeUnshunt { get; set; }

        /// <summary>
        ///    The select cab.
        /// </summary>
        [XmlElement(ElementName = "SelectCab")]
        public string SelectCab { get; set; }

        /// <summary>
        ///    The floor group.
        /// </summary>
        [XmlElement(ElementName = "FKFloorGroup")]
        public string FkFloorGroup { get; set; }

        /// <summary>
        ///    The elevator schedule.
        /// </summary>
        [XmlElement(ElementName = "FKElevatorSchedule")]
        public string FkElevatorSchedule { get; set; }

        /// <summary>
        ///    The relay input alarm.
        /// </summary>
        [XmlElement(ElementName = "FKRelayInputAlarm")]
        public string FkRelayInputAlarm { get; set; }

        /// <summary>
        ///    The ct relay input alarm.
        /// </summary>
        [XmlElement(ElementName = "CtRelayInputAlarm")]
        public string CtRelayInputAlarm { get; set; }

        /// <summary>
        ///    The KT type.
        /// </summary>
        [XmlElement(ElementName = "KTType")]
        public string KtType { get; set; }

        /// <summary>
        ///    The define.
        /// </summary>
        [XmlElement(ElementName = "Define")]
        public string Define { get; set; }

        /// <summary>
        ///    The session.
        /// </summary>
        [XmlElement(ElementName = "Session")]
        public string Session { get; set; }

        /// <summary>
        ///    The state.
        /// </summary>
        [XmlElement(ElementName = "State")]
        public string State { get; set; }

        /// <summary>
        ///    The parent id.
        /// </summary>
        [XmlElement(ElementName = "ParentId")]
        public int ParentId { get; set; }

        /// <summary>
        ///    The graphic.
        /// </summary>
        [XmlElement(ElementName = "Graphic")]
        public string Graphic { get; set; }

        /// <summary>
        ///    The video view.
        /// </summary>
        [XmlElement(ElementName = "VideoView")]
        public string VideoView { get; set; }

        /// <summary>
        ///    The monitoring schedule.
        /// </summary>
        [XmlElement(ElementName = "FKMonitorSchedule")]
        public string FkMonitorSchedule { get; set; }

        /// <summary>
        ///    The report no superviser zone.
        /// </summary>
        [XmlElement(ElementName = "ReportNoSupervisedZone")]
        public string ReportNoSupervisedZone { get; set; }

        /// <summary>
        ///    The return response delay.
        /// </summary>
        [XmlElement(ElementName = "ReturnResponseDelay")]
        public string ReturnResponseDelay { get; set; }

        /// <summary>
        ///    The input activated.
        /// </summary>
        [XmlElement(ElementName = "InputActivated")]
        public string InputActivated { get; set; }

        /// <summary>
        ///    The tempo activate relay.
        /// </summary>
        [XmlElement(ElementName = "TempoActivateRelay")]
        public string TempoActivateRelay { get; set; }

        /// <summary>
        ///    The input shunt input.
        /// </summary>
        [XmlElement(ElementName = "FKInputShuntInput")]
        public string FkInputShuntInput { get; set; }

        /// <summary>
        ///    The temporary shunt.
        /// </summary>
        [XmlElement(ElementName = "TempoShunt")]
        public string TempoShunt { get; set; }

        /// <summary>
        ///    The reset temporary shunt.
        /// </summary>
        [XmlElement(ElementName = "ResetTempoShunt")]
        public string ResetTempoShunt { get; set; }

        /// <summary>
        ///    The input type.
        /// </summary>
        [XmlElement(ElementName = "InputType")]
        public string InputType { get; set; }

        /// <summary>
        ///    The elevator schedule allow extended.
        /// </summary>
        [XmlElement(ElementName = "FKElevatorScheduleAllowExtended")]
        public string FkElevatorScheduleAllowExtended { get; set; }

        /// <summary>
        ///    The monitoring schedule allow extended.
        /// </summary>
        [XmlElement(ElementName = "FKMonitorScheduleAllowExtended")]
        public string FkMonitorScheduleAllowExtended { get; set; }

        /// <summary>
        ///    Empty instance.
        /// </summary>
        public static readonly InputDto Empty = new InputDto();
    }
}
