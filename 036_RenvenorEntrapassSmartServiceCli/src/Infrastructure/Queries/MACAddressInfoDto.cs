/*
 * Maps a MACAddressInfo XML element with an optional site ID and description, on top of
 * DataComponentDto; each is written only when set.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "MACAddressInfo", IsNullable = false, Namespace = "")]
    public class MACAddressInfoDto : DataComponentDto
    {
        [XmlElement(ElementName = "SiteID")]
        public int? SiteID { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// A SiteID of 0 is still written; only a null SiteID is skipped.
        /// </summary>
        public bool ShouldSerializeSiteID()
        {
            return this.SiteID.HasValue;
        }

        public bool ShouldSerializeDescription()
        {
            return this.Description != null;
        }
    }
}
