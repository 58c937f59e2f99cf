/*
 * Maps an ArrayOfLightComponentOfSite XML root to the site light components held in Items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfSite", IsNullable = false, Namespace = "")]
    public class ArrayOfLightComponentOfSiteDto : ArrayOfLightComponentDto
    {
        /// <summary>
        /// XmlElement on an array gives repeated LightComponentOfSite children with no wrapper
        /// element.
        /// </summary>
        [XmlElement(ElementName = "LightComponentOfSite")]
        public LightComponentOfSiteDto[] Items { get; set; }
    }
}
