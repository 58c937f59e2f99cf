/*
 * Describes one ControllerItem element for XmlSerializer, extending DeviceItemDto with seven
 * optional string elements. Each property has a ShouldSerialize companion, which XmlSerializer
 * finds by name and calls before writing. When it returns false the element is left out, so a
 * property left null produces no element in the output. The companions affect only serialization;
 * reading a reply just fills the properties whose elements are present.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ControllerItem", IsNullable = false, Namespace = "")]
    public class ControllerItemDto : DeviceItemDto
    {
        [XmlElement(ElementName = "SerialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// The method name must be ShouldSerialize followed by the exact property name, or
        /// XmlSerializer will not pair the two.
        /// </summary>
        public bool ShouldSerializeSerialNumber()
        {
            return SerialNumber != null;
        }

        [XmlElement(ElementName = "SameDoor")]
        public string SameDoor { get; set; }

        public bool ShouldSerializeSameDoor()
        {
            return SameDoor != null;
        }

        /// <summary>
        /// Same pattern as the other properties: null means the Passback element is omitted.
        /// </summary>
        [XmlElement(ElementName = "Passback")]
        public string Passback { get; set; }

        public bool ShouldSerializePassback()
        {
            return Passback != null;
        }

        [XmlElement(ElementName = "ModuleInput")]
        public string ModuleInput { get; set; }

        public bool ShouldSerializeModuleInput()
        {
            return ModuleInput != null;
        }

        [XmlElement(ElementName = "ModuleOutput")]
        public string ModuleOutput { get; set; }

        public bool ShouldSerializeModuleOutput()
        {
            return ModuleOutput != null;
        }

        [XmlElement(ElementName = "ModuleRelay")]
        public string ModuleRelay { get; set; }

        public bool ShouldSerializeModuleRelay()
        {
            return ModuleRelay != null;
        }

        /// <summary>
        /// The element name SIACode matches the property name letter for letter, which the
        /// ShouldSerializeSIACode companion relies on.
        /// </summary>
        [XmlElement(ElementName = "SIACode")]
        public string SIACode { get; set; }

        public bool ShouldSerializeSIACode()
        {
            return SIACode != null;
        }
    }
}
