using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards
{
    /// <summary>
    /// Dto definition for a card's access level
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardAccessLevel", IsNullable = true, Namespace = "")]
    public class CardAccessLevelDto
    {
        /// <summary>
        /// Id property
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        /// <summary>
        /// State property
        /// </summary>
        [XmlElement(ElementName = "State")]
        public StateType State { get; set; }

        /// <summary>
        /// GatewaySiteId property
        /// </summary>
        [XmlElement(ElementName = "GatewaySiteID")]
        public string GatewaySiteId { get; set; }

        /// <summary>
        /// AccessLevelId property
        /// </summary>
        [XmlElement(ElementName = "AccessLevelID")]
        public string AccessLevelId { get; set; }

        /// <summary>
        /// CardSecondaryAccessLevels property
        /// </summary>
        [XmlArray(ElementName = "CardSecondaryAccessLevels")]
        [XmlArrayItem(ElementName = "CardSecondaryAccessLevel")]
        public List<CardSecondaryAccessLevelDto> CardSecondaryAccessLevels { get; set; }
    }
}
