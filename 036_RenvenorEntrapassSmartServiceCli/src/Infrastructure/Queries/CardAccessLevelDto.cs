/*
 * XML mapping for a card access level: gateway site and access level IDs plus a wrapped list of
 * secondary access levels.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(ElementName = "CardAccessLevel", IsNullable = false, Namespace = "")]
    public class CardAccessLevelDto : DataComponentDto
    {
        /// <summary>
        /// These IDs are strings, unlike the int IDs on group items. That lets them stay null, and
        /// the ShouldSerialize methods below then skip them.
        /// </summary>
        [XmlElement(ElementName = "GatewaySiteID")]
        public string GatewaySiteID { get; set; }

        [XmlElement(ElementName = "AccessLevelID")]
        public string AccessLevelID { get; set; }

        [XmlArray(ElementName = "CardSecondaryAccessLevels")]
        [XmlArrayItem(ElementName = "CardSecondaryAccessLevel")]
        public List<CardSecondaryAccessLevelDto> CardSecondaryAccessLevels { get; set; }


        public bool ShouldSerializeGatewaySiteID()
        {
            return GatewaySiteID != null;
        }

        public bool ShouldSerializeAccessLevelID()
        {
            return AccessLevelID != null;
        }
    }

}
