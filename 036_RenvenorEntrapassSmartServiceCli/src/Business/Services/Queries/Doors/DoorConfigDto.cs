using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
    /// <summary>
    ///    The door-config node.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorConfig", IsNullable = false, Namespace = "")]
    public class DoorConfigDto
    {
        /// <summary>
        ///    The id.
        /// </summary>
        [XmlElement(ElementName = "DoorId")]
        public int? DoorId { get; set; }

        /// <summary>
        ///    The id state.
        /// </summary>
        [XmlElement(ElementName = "DoorIdState")]
        public ComponentStateInfoType? DoorIdState { get; set; }

        /// <summary>
        ///    The door contact.
        /// </summary>
        [XmlElement(ElementName = "FkDataDoorContact")]
        public int? FkDataDoorContact { get; set; }

        /// <summary>
        ///    The data door state.
        /// </summary>
        [XmlElement(ElementName = "FkDataDoorContactState")]
        public ComponentStateInfoType? FkDataDoorContactState { get; set; }

        /// <summary>
        ///    The rex contact.
        /// </summary>
        [XmlElement(ElementName = "FkREXContact")]
        public int? FkRexContact { get; set; }

        /// <summary>
        ///    The rex contact state.
        /// </summary>
        [XmlElement(ElementName = "FkREXContactState")]
        public ComponentStateInfoType? FkRexContactState { get; set; }

        /// <summary>
        ///    The led.
        /// </summary>
        [XmlElement(ElementName = "FkOutputLed")]
        public int? FkOutputLed { get; set; }

        /// <summary>
        ///    The led state.
        /// </summary>
        [XmlElement(ElementName = "FkOutputLedState")]
        public ComponentStateInfoType? FkOutputLedState { get; set; }

        /// <summary>
        ///    The buzzer.
        /// </summary>
        [XmlElement(ElementName = "FkOutputBuzzer")]
        public int? FkOutputBuzzer { get; set; }

        /// <summary>
        ///    The buzzer state.
        /// </summary>
        [XmlElement(ElementName = "FkOutputBuzzerState")]
        public ComponentStateInfoType? FkOutputBuzzerState { get; set; }
    }
}
