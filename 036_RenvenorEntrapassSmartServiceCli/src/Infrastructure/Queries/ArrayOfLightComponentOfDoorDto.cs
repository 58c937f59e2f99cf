using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///    Array of light component objects.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfDoor", IsNullable = false, Namespace = "")]
    public class ArrayOfLightComponentOfDoorDto : ArrayOfLightComponentDto
    {
        /// <summary>
        ///    The item ins the array.
        /// </summary>
        [XmlElement(ElementName = "LightComponentOfDoor")]
        public LightComponentOfDoorDto[] Items { get; set; }
    }
}
