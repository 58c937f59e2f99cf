/*
 * Maps a KTESWiegand XML element with a Value and a Description, plus the KTESWiegandList wrapper
 * whose repeated children fill Items.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "KTESWiegand", IsNullable = false, Namespace = "")]
    public class KTESWiegandDto : DataComponentDto
    {
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by the name ShouldSerialize plus the property name;
        /// returning false leaves the element out, so Value is written only when non-null.
        /// </summary>
        public bool ShouldSerializeValue()
        {
            return this.Value != null;
        }

        public bool ShouldSerializeDescription()
        {
            return this.Description != null;
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "KTESWiegandList", IsNullable = false, Namespace = "")]
    public class KTESWiegandListDto
    {
        /// <summary>
        /// There is no wrapper element: each KTESWiegand child sits directly under the list root
        /// and becomes one entry.
        /// </summary>
        [XmlElement(ElementName = "KTESWiegand", IsNullable = false, Namespace = "")]
        public KTESWiegandDto[] Items { get; set; }
    }
}
