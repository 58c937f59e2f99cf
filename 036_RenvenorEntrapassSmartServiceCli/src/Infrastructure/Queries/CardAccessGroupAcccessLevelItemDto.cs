/*
 * XML mapping for one access level entry of a card access group: an access level ID, a gateway
 * site ID and a nested list of additional access level items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(ElementName = "CardAccessGroupAcccessLevelItem", IsNullable = false, Namespace = "")]
    public class CardAccessGroupAcccessLevelItemDto : DataComponentDto
    {
        /// <summary>
        /// Value-type IDs have no ShouldSerialize check, so they are always written, as 0 when
        /// unset.
        /// </summary>
        [XmlElement(ElementName = "AccessLevelID")]
        public int AccessLevelID { get; set; }
        [XmlElement(ElementName = "GatewaySiteID")]
        public int GatewaySiteID { get; set; }
        [XmlArray(ElementName = "AdditionalAccessLevelItems")]
        [XmlArrayItem(ElementName = "AdditionalAcccessLevelItem")]
        public List<AdditionalAcccessLevelItemDto> AdditionalAccessLevelItems { get; set; }
    }
}
