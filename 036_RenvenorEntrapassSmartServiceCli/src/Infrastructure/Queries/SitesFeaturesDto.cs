/*
 * Wraps a SitesFeatures root so that its SiteFeatures children load into one SiteFeaturesDto
 * array.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SitesFeatures", IsNullable = false, Namespace = "")]
    public class SitesFeaturesDto
    {
        /// <summary>
        /// Each item is a direct child of the root, and there is no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "SiteFeatures", IsNullable = false, Namespace = "")]
        public SiteFeaturesDto[] Items { get; set; }
    }
}
