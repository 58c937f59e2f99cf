using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Defines how XmlSerializer should serialize the DoorExitReaderInfosDto object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorExitReaderInfos", IsNullable = false, Namespace = "")]
    public class DoorExitReaderInfosDto
    {
        /// <summary>
        /// With XmlElement on an array, each item is written as a direct DoorExitReaderInfo child
        /// with no wrapping element. When no such children arrive, Items is left null, not an empty
        /// array.
        /// </summary>
        [XmlElement("DoorExitReaderInfo", IsNullable = false, Namespace = "")]
        public DoorExitReaderInfoDto[] Items { get; set; }
    }
}
