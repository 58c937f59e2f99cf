/*
 * Maps a DoorOutput XML element by extending DataComponentDto with an output id, a description and
 * an output type. DoorOutputsDto gathers these, and GetDoorOutputsCommandQuery returns that
 * collection.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Defines how XmlSerializer should serialize the DoorOutputDto object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorOutput", IsNullable = false, Namespace = "")]
    public class DoorOutputDto : DataComponentDto
    {
        [XmlElement(ElementName = "OutputId")]
        public int? OutputId { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "OutputType")]
        public EnumSerializer<OutputTypes> OutputType { get; set; }

        /// <summary>
        /// OutputId and Description are written only when set, while OutputType has no
        /// ShouldSerialize method in this class.
        /// </summary>
        public bool ShouldSerializeOutputId()
        {
            return OutputId.HasValue;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }
    }
}
