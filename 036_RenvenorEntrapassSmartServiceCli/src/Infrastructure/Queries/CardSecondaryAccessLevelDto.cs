/*
 * Maps one CardSecondaryAccessLevel XML element: a gateway site, an access level, a use-end-date
 * value and an end date. All four are strings with no parsing, and each is omitted from output
 * when null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardSecondaryAccessLevel", IsNullable = false, Namespace = "")]
    public class CardSecondaryAccessLevelDto : DataComponentDto
    {
        [XmlElement(ElementName = "GatewaySiteID")]
        public string GatewaySiteID { get; set; }
        public bool ShouldSerializeGatewaySiteID()
        {
            return GatewaySiteID != null;
        }

        [XmlElement(ElementName = "AccessLevelID")]
        public string AccessLevelID { get; set; }
        public bool ShouldSerializeAccessLevelID()
        {
            return AccessLevelID != null;
        }

        /// <summary>
        /// UseEndDate is a plain string here, unlike the BooleanXmlSerializable UsingEndDate flags
        /// of CardNumberInfoDto, so its text passes through without conversion.
        /// </summary>
        [XmlElement(ElementName = "UseEndDate")]
        public string UseEndDate { get; set; }
        public bool ShouldSerializeUseEndDate()
        {
            return UseEndDate != null;
        }

        [XmlElement(ElementName = "EndDate")]
        public string EndDate { get; set; }
        public bool ShouldSerializeEndDate()
        {
            return EndDate != null;
        }

    }
}
