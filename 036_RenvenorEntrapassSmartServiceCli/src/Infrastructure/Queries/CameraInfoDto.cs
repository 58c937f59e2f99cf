/*
 * Maps a CameraInfo XML element to a camera's ID, names, comment and component state, and writes
 * each value only when it is set.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CameraInfo", IsNullable = false, Namespace = "")]
    public class CameraInfoDto : DataComponentDto
    {
        /// <summary>
        /// The element name here is CameraId, while CameraDetailsDto uses CameraID, so the two DTOs
        /// read differently spelled ID elements.
        /// </summary>
        [XmlElement(ElementName = "CameraId")]
        public int? CameraId { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement(ElementName = "Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// The state is a nullable EnumSerializer of ComponentStateInfos, so its ShouldSerialize
        /// method tests HasValue in the same way as the int ID.
        /// </summary>
        [XmlElement(ElementName = "ComponentStateInfo")]
        public EnumSerializer<ComponentStateInfos>? ComponentStateInfo { get; set; }

        public bool ShouldSerializeCameraId() => CameraId.HasValue;
        public bool ShouldSerializePrimaryName() => PrimaryName != null;
        public bool ShouldSerializeSecondaryName() => SecondaryName != null;
        public bool ShouldSerializeComment() => Comment != null;
        public bool ShouldSerializeComponentStateInfo() => ComponentStateInfo.HasValue;
    }
}
