/*
 * Maps one Commissioning XML element, the body the add-commissioning query posts. Every property
 * is optional: each has a ShouldSerialize method that XmlSerializer calls by name, and a null
 * value keeps its element out of the output, so a request can carry just the fields being set.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Commissioning", IsNullable = false, Namespace = "")]
    public class CommissioningDto : DataComponentDto
    {
        [XmlElement("ComponentID")]
        public int? ComponentID { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("Reference")]
        public string Reference { get; set; }

        /// <summary>
        /// LastChanged is kept as raw text, so no date parsing or formatting happens in this type.
        /// </summary>
        [XmlElement("LastChanged")]
        public string LastChanged { get; set; }

        /// <summary>
        /// CommissioningState is a nullable EnumSerializer wrapper over CommissioningStates; its
        /// element is written only when HasValue is true.
        /// </summary>
        [XmlElement("CommissioningState")]
        public EnumSerializer<CommissioningStates>? CommissioningState { get; set; }

        [XmlElement("Result")]
        public string Result { get; set; }

        /// <summary>
        /// BitMask is a nullable long, so masks wider than 32 bits fit; 0 is still written, only
        /// null is skipped.
        /// </summary>
        [XmlElement("BitMask")]
        public long? BitMask { get; set; }

        [XmlElement("Comment")]
        public string Comment { get; set; }

        [XmlElement("CommentAppend")]
        public string CommentAppend { get; set; }

        [XmlElement("Information")]
        public string Information { get; set; }

        [XmlElement("InformationAppend")]
        public string InformationAppend { get; set; }

        [XmlElement("PictureCount")]
        public int? PictureCount { get; set; }

        public bool ShouldSerializeComponentID()
        {
            return ComponentID.HasValue;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        public bool ShouldSerializeReference()
        {
            return Reference != null;
        }

        public bool ShouldSerializeLastChanged()
        {
            return LastChanged != null;
        }

        public bool ShouldSerializeCommissioningState()
        {
            return CommissioningState.HasValue;
        }

        public bool ShouldSerializeResult()
        {
            return Result != null;
        }

        /// <summary>
        /// Comparing a nullable to null is the same test as HasValue, so this matches the other
        /// nullable checks in the class.
        /// </summary>
        public bool ShouldSerializeBitMask()
        {
            return BitMask != null;
        }

        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }

        public bool ShouldSerializeCommentAppend()
        {
            return CommentAppend != null;
        }

        public bool ShouldSerializeInformation()
        {
            return Information != null;
        }

        public bool ShouldSerializeInformationAppend()
        {
            return InformationAppend != null;
        }

        public bool ShouldSerializePictureCount()
        {
            return PictureCount != null;
        }
    }
}
