/*
 * Maps a Sequence element to its index and description, both kept as strings; Empty is a single
 * shared instance whose two fields are null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    [XmlRoot(ElementName = "Sequence", IsNullable = false)]
    public class SequenceDto
    {
        [XmlElement(ElementName = "SequenceIndex")]
        public string SequenceIndex { get; set; }

        [XmlElement(ElementName = "SequenceDescription")]
        public string SequenceDescription { get; set; }

        public static readonly SequenceDto Empty = new SequenceDto();
    }
}
