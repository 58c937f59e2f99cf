/*
 * Carries the ControllerProperties XML reply: nine nullable integer limits, named as Max and
 * InboardMax pairs plus ExtendedDoorMax, on top of DataComponentDto's members. Every limit is
 * int?, so an element absent from the reply leaves the property null instead of 0. That lets
 * callers tell "not reported" from a real zero. Each ShouldSerialize method keeps a null limit out
 * of serialized output.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ControllerProperties", IsNullable = false, Namespace = "")]
    public class ControllerPropertiesDto : DataComponentDto
    {
        /// <summary>
        /// Example: a reply with a DoorMax of 4 and no InboardDoorMax element yields DoorMax 4 and
        /// InboardDoorMax null.
        /// </summary>
        [XmlElement(ElementName = "DoorMax")]
        public int? DoorMax { get; set; }

        /// <summary>
        /// With DoorMax null this returns false and XmlSerializer writes no DoorMax element; with
        /// DoorMax 0 it returns true and writes the 0.
        /// </summary>
        public bool ShouldSerializeDoorMax()
        {
            return DoorMax != null;
        }

        [XmlElement(ElementName = "InboardDoorMax")]
        public int? InboardDoorMax { get; set; }

        public bool ShouldSerializeInboardDoorMax()
        {
            return InboardDoorMax != null;
        }

        /// <summary>
        /// Changing this to a plain int would turn a missing element into 0 and make the
        /// ShouldSerialize check always true.
        /// </summary>
        [XmlElement(ElementName = "ExtendedDoorMax")]
        public int? ExtendedDoorMax { get; set; }

        public bool ShouldSerializeExtendedDoorMax()
        {
            return ExtendedDoorMax != null;
        }

        [XmlElement(ElementName = "RelayMax")]
        public int? RelayMax { get; set; }

        public bool ShouldSerializeRelayMax()
        {
            return RelayMax != null;
        }

        [XmlElement(ElementName = "InboardRelayMax")]
        public int? InboardRelayMax { get; set; }

        public bool ShouldSerializeInboardRelayMax()
        {
            return InboardRelayMax != null;
        }

        [XmlElement(ElementName = "InputMax")]
        public int? InputMax { get; set; }

        public bool ShouldSerializeInputMax()
        {
            return InputMax != null;
        }

        [XmlElement(ElementName = "InboardInputMax")]
        public int? InboardInputMax { get; set; }

        public bool ShouldSerializeInboardInputMax()
        {
            return InboardInputMax != null;
        }

        [XmlElement(ElementName = "OutputMax")]
        public int? OutputMax { get; set; }

        public bool ShouldSerializeOutputMax()
        {
            return OutputMax != null;
        }

        [XmlElement(ElementName = "InboardOutputMax")]
        public int? InboardOutputMax { get; set; }

        public bool ShouldSerializeInboardOutputMax()
        {
            return InboardOutputMax != null;
        }
    }
}
