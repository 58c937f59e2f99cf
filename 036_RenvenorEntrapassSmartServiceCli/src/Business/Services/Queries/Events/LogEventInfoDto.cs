using System.Xml.Serialization;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Events
{
    /// <summary>
    ///    Log event info DTO.
    /// </summary>
    [XmlRoot(ElementName = "LogEventInfo", Namespace = "")]
    public class LogEventInfoDto
    {
        /// <summary>
        ///    Identifier.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        /// <summary>
        ///    State type.
        /// </summary>
        [XmlElement(ElementName = "State")]
        public StateType State { get; set; }

        /// <summary>
        ///    Information value.
        /// </summary>
        [XmlElement(ElementName = "Informations")]
        public string Informations { get; set; }

        /// <summary>
        ///    Severity type.
        /// </summary>
        [XmlElement(ElementName = "Severity")]
        public EnumIntSerializer<EventSeverityType> Severity { get; set; }

        /// <summary>
        ///    Event value.
        /// </summary>
        [XmlElement(ElementName = "Event")]
        public int Event { get; set; }

        /// <summary>
        ///    Param value 1.
        /// </summary>
        [XmlElement(ElementName = "Param1")]
        public string Param1 { get; set; }

        /// <summary>
        ///    Reference value 1.
        /// </summary>
        [XmlElement(ElementName = "Refer1")]
        public string Refer1 { get; set; }

        /// <summary>
        ///    Param value 2.
        /// </summary>
        [XmlElement(ElementName = "Param2")]
        public string Param2 { get; set; }

        /// <summary>
        ///    Reference value 2.
        /// </summary>
        [XmlElement(ElementName = "Refer2")]
        public string Refer2 { get; set; }

        /// <summary>
        ///    Param value 3.
        /// </summary>
        [XmlElement(ElementName = "Param3")]
        public string Param3 { get; set; }

        /// <summary>
        ///    Reference value 3.
        /// </summary>
        [XmlElement(ElementName = "Refer3")]
        public string Refer3 { get; set; }

        /// <summary>
        ///    Param value 4.
        /// </summary>
        [XmlElement(ElementName = "Param4")]
        public string Param4 { get; set; }

        /// <summary>
        ///    Reference value 4.
        /// </summary>
        [XmlElement(ElementName = "Refer4")]
        public string Refer4 { get; set; }
    }
}
