using System.Xml.Serialization;

using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Inputs
{
    /// <summary>
    ///    Input item information.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "InputItem", IsNullable = false)]
    public class InputItemDto
    {
        /// <summary>
        ///    The item id.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        /// <summary>
        ///    The state.
        /// </summary>
        [XmlElement(ElementName = "State")]
        public StateType State { get; set; }

        /// <summary>
        ///    The number.
        /// </summary>
        [XmlElement(ElementName = "Number")]
        public int Number { get; set; }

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
        ///    The input state.
        /// </summary>
        [XmlElement(ElementName = "InputState")]
        public NormalConditionType InputState { get; set; }

        /// <summary>
        ///    The monitoring schedule id.
        /// </summary>
        [XmlElement(ElementName = "MonitoringScheduleID")]
        public int MonitoringScheduleId { get; set; }
    }
}
