/*
 * Maps one CardUserIntrusion element holding a panel id and a component id, both strings, each
 * left out of the XML when null through its ShouldSerialize method.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardUserIntrusion", IsNullable = false, Namespace = "")]
    public class CardUserIntrusionDto : DataComponentDto
    {
        [XmlElement(ElementName = "PanelID")]
        public string PanelID { get; set; }
        public bool ShouldSerializePanelID()
        {
            return PanelID != null;
        }

        [XmlElement(ElementName = "ComponentID")]
        public string ComponentID { get; set; }
        public bool ShouldSerializeComponentID()
        {
            return ComponentID != null;
        }

    }
}
