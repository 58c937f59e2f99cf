/*
 * Maps a LineStatus XML element holding one Status text field on top of DataComponentDto, writing
 * Status only when it is non-null.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LineStatus", IsNullable = false, Namespace = "")]
    public class LineStatusDto : DataComponentDto
    {
        [XmlElement(ElementName = "Status")]
        public string Status { get; set; }

        public bool ShouldSerializeStatus()
        {
            return this.Status != null;
        }
    }
}
