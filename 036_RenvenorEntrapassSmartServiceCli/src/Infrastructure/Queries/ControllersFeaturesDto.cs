/*
 * Wraps the list reply: each ControllerFeatures child of the ControllersFeatures root becomes one
 * entry of Items, with no extra wrapper element between them.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ControllersFeatures", IsNullable = false, Namespace = "")]
    public class ControllersFeaturesDto
    {
        [XmlElement(ElementName = "ControllerFeatures", IsNullable = false, Namespace = "")]
        public ControllerFeaturesDto[] Items { get; set; }
    }
}
