/*
 * Maps a Sequence XML element, adding an index and a description to the fields of
 * DataComponentDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Sequence", IsNullable = false, Namespace = "")]
    public class SequenceDto : DataComponentDto
    {
        [XmlElement(ElementName = "SequenceIndex")]
        public string SequenceIndex { get; set; }

        [XmlElement(ElementName = "SequenceDescription")]
        public string SequenceDescription { get; set; }

        /// <summary>
        /// SequenceIndex is kept as a string, and each ShouldSerialize method leaves its element
        /// out while the value is null.
        /// </summary>
        public bool ShouldSerializeSequenceIndex()
        {
            return SequenceIndex != null ;
        }

        public bool ShouldSerializeSequenceDescription()
        {
            return SequenceDescription != null;
        }
    }
}
