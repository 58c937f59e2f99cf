using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Defines how XmlSerializer should serialize the DoorsFeaturesDto object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorsFeatures", IsNullable = false, Namespace = "")]
    public class DoorsFeaturesDto
    {
        /// <summary>
        /// Each DoorFeatures child maps to one item with no wrapper element. When none arrive,
        /// Items stays null.
        /// </summary>
        [XmlElement("DoorFeatures", IsNullable = false, Namespace = "")]
        public DoorFeaturesDto[] Items { get; set; }
    }
}
