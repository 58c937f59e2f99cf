/*
 * Holds one SiteInfoLabel XML record with a site info id and two names, each written only when
 * non-null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SiteInfoLabel", IsNullable = false, Namespace = "")]
    public class SiteInfoLabelDto : DataComponentDto
    {
        /// <summary>
        /// The id is a string here, so its text passes through without any parsing.
        /// </summary>
        [XmlElement(ElementName = "SiteInfoId")]
        public string SiteInfoId { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        /// <summary>
        /// XmlSerializer pairs each ShouldSerialize method with its property by name.
        /// </summary>
        public bool ShouldSerializeSiteInfoId()
        {
            return SiteInfoId != null;
        }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }
    }
}
