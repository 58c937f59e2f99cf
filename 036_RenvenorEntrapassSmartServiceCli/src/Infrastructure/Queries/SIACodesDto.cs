/*
 * Maps a SIACodes XML document to an array of SIACodeInfo entries, each with component, account,
 * parent and SIA code fields.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SIACodeInfo", IsNullable = false, Namespace = "")]
    public class SIACodeInfoDto
    {
        
        [XmlElement(ElementName = "ComponentId")]
        public int ComponentId { get; set; }

        [XmlElement(ElementName = "ComponentObject")]
        public string ComponentObject { get; set; }

        /// <summary>
        /// The int fields have no ShouldSerialize method, so they are always written, as 0 when
        /// unset.
        /// </summary>
        [XmlElement(ElementName = "AccountId")]
        public int AccountId { get; set; }

        [XmlElement(ElementName = "ParentId")]
        public int ParentId { get; set; }

        [XmlElement(ElementName = "ParentObject")]
        public string ParentObject { get; set; }

        [XmlElement(ElementName = "SIACode")]
        public string SIACode { get; set; }

        /// <summary>
        /// XmlSerializer finds ShouldSerialize methods by name, and returning false leaves the
        /// element out, so a null string writes nothing.
        /// </summary>
        public bool ShouldSerializeComponentObject()
        {
            return ComponentObject != null;
        }

        public bool ShouldSerializeParentObject()
        {
            return ParentObject != null;
        }

        public bool ShouldSerializeSIACode()
        {
            return SIACode != null ;
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SIACodes", IsNullable = false, Namespace = "")]
    public class SIACodesDto
    {
        /// <summary>
        /// Array entries become repeated SIACodeInfo children directly under SIACodes, with no
        /// wrapper element.
        /// </summary>
        [XmlElement(ElementName = "SIACodeInfo", IsNullable = false, Namespace = "")]
        public SIACodeInfoDto[] Items { get; set; }
    }
}
