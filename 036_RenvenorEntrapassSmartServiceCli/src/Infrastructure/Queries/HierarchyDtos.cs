/*
 * XML shapes for a hierarchy reply: the Hierarchy root wraps repeated HierarchyItem elements. Each
 * element is a DataComponentDto with a description, an object type and a unique id, and each of
 * these strings is written only when it is not null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Hierarchy", IsNullable = false, Namespace = "")]
    public class HierarchyDto
    {
        [XmlElement(ElementName = "HierarchyItem", IsNullable = false, Namespace = "")]
        public HierarchyItemDto[] Items { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "HierarchyItem", IsNullable = false, Namespace = "")]
    public class HierarchyItemDto : DataComponentDto
    {
        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "ObjectType")]
        public string ObjectType { get; set; }

        /// <summary>
        /// Kept as a string, so the value is stored unparsed in whatever form the service sends.
        /// </summary>
        [XmlElement(ElementName = "UniqueId")]
        public string UniqueId { get; set; }

        public bool ShouldSerializeDescription() { return Description != null; }

        public bool ShouldSerializeObjectType() { return ObjectType != null; }

        public bool ShouldSerializeUniqueId() { return UniqueId != null; }
    }
}
