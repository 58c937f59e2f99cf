/*
 * Maps one AccessPanel XML element with no namespace to an integer PkData and a Description text
 * for XmlSerializer, which uses it as the item type of AccessPanelsDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AccessPanel", Namespace = "", IsNullable = false)]
    public class AccessPanelDto
    {

        [XmlElement(ElementName = "PkData")]
        public int PkData { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }
      
        /// <summary>
        /// XmlSerializer finds this method by its ShouldSerialize name pattern; returning false
        /// while Description is null leaves the Description element out.
        /// </summary>
        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

    }
}
