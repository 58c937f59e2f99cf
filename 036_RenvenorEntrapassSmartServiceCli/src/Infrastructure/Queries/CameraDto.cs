/*
 * Maps a Camera XML element to an optional position and camera number, and writes each one only
 * when it has a value.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Camera", IsNullable = false, Namespace = "")]
    public class CameraDto: DataComponentDto
    {
        [XmlElement(ElementName = "Position")]
        public int? Position { get; set; }

        [XmlElement(ElementName = "CameraNumber")]
        public int? CameraNumber { get; set; }

        /// <summary>
        /// XmlSerializer matches these methods to properties by name, and a false result drops that
        /// element.
        /// </summary>
        public bool ShouldSerializePosition() => Position.HasValue;
        public bool ShouldSerializeCameraNumber() => CameraNumber.HasValue;
    }
}
