using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The full doors of a site or an owner, one Door element each.
    /// </summary>
    [XmlRoot(ElementName = "ArrayOfDoor", IsNullable = false, Namespace = "")]
    public class ArrayOfDoorDto
    {
        [XmlElement("Door")]
        public DoorDto[] Items { get; set; }
    }
}
