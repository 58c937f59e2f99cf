/*
 * XML shape of a controller's default configuration: capacity limits for doors, relays, inputs and
 * outputs, most with an inboard variant, plus a wrapped list of per-door configurations typed from
 * the Doors namespace.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    [XmlType(AnonymousType=true)]
    [XmlRoot(ElementName = "ControllerDefaultConfig", Namespace = "", IsNullable = false)]
    public class ControllerDefaultConfigDto
    {
        /// <summary>
        /// The limits are nullable, so an absent element stays null instead of reading as 0, and
        /// XmlSerializer leaves a null value out when writing.
        /// </summary>
        [XmlElement(ElementName = "DoorMax")]
        public int? DoorMax { get; set; }
      
        [XmlElement(ElementName = "InboardDoorMax")]
        public int? InboardDoorMax { get; set; }

        [XmlElement(ElementName = "ExtendedDoorMax")]
        public int? ExtendedDoorMax { get; set; }

        [XmlElement(ElementName = "RelayMax")]
        public int? RelayMax { get; set; }

        [XmlElement(ElementName = "InboardRelayMax")]
        public int? InboardRelayMax { get; set; }

        [XmlElement(ElementName = "InputMax")]
        public int? InputMax { get; set; }

        [XmlElement(ElementName = "InboardInputMax")]
        public int? InboardInputMax { get; set; }

        [XmlElement(ElementName = "OutputMax")]
        public int? OutputMax { get; set; }

        [XmlElement(ElementName = "InboardOutputMax")]
        public int? InboardOutputMax { get; set; }

        /// <summary>
        /// Items are read and written as DoorConfig elements inside one DoorConfigs wrapper
        /// element.
        /// </summary>
        [XmlArray(ElementName = "DoorConfigs")]
        [XmlArrayItem(ElementName = "DoorConfig")]
        public System.Collections.Generic.List<DoorConfigDto> DoorConfigs { get; set; }

    }

}
