/*
 * XML shape of one ControllerFeatures element, adding an Elevator flag to the features inherited
 * from DeviceFeaturesDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ControllerFeatures", IsNullable = false, Namespace = "")]
    public class ControllerFeaturesDto : DeviceFeaturesDto
    {
        [XmlElement(ElementName = "Elevator")]
        public BooleanXmlSerializable Elevator { get; set; }
    }
}
