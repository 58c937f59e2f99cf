using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Defines how XmlSerializer should serialize the DoorOutputsDto object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorOutputs", IsNullable = false, Namespace = "")]
    public class DoorOutputsDto
    {
        /// <summary>
        /// Each output is a direct DoorOutput child. When none arrive, Items stays null.
        /// </summary>
        [XmlElement("DoorOutput", IsNullable = false, Namespace = "")]
        public DoorOutputDto[] Items { get; set; }
    }
}
