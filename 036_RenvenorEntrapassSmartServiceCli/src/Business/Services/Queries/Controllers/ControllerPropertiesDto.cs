/*
 * Describes integer limits of a controller type, read from a ControllerProperties root. The limits
 * are named for doors, relays, inputs and outputs, with inboard and extended variants. Every field
 * is an int, so an element missing from the reply leaves 0, and non-numeric text makes
 * deserialization fail.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ControllerProperties", IsNullable = false)]
    public class ControllerPropertiesDto
    {

        /// <summary>
        /// Returned by GetControllerPropertiesCommandQuery, which requests it by ktType rather than
        /// by controller id.
        /// </summary>
        [XmlElement(ElementName = "DoorMax")]
        public int DoorMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "InboardDoorMax")]
        public int InboardDoorMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ExtendedDoorMax")]
        public int ExtendedDoorMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "RelayMax")]
        public int RelayMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "InboardRelayMax")]
        public int InboardRelayMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "InputMax")]
        public int InputMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "InboardInputMax")]
        public int InboardInputMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "OutputMax")]
        public int OutputMax
        {
            get;
            set;
        }

        [XmlElement(ElementName = "InboardOutputMax")]
        public int InboardOutputMax
        {
            get;
            set;
        }
    }
}
