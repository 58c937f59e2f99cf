/*
 * XML mapping for a card access group: an optional description plus a wrapped list of access level
 * items, each serialized as CardAccessGroupAcccessLevelItemDto.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(ElementName = "CardAccessGroup", IsNullable = false, Namespace = "")]
    public class CardAccessGroupDto : DataComponentDto
    {
        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlArray(ElementName = "AccessLevelItems")]
        [XmlArrayItem(ElementName = "CardAccessGroupAcccessLevelItem")]
        public List<CardAccessGroupAcccessLevelItemDto> AccessLevelItems { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its name; returning false leaves out the Description
        /// element when it is null.
        /// </summary>
        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }
    }

}
