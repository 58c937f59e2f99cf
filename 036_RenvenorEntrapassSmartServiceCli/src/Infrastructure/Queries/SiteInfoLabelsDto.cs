/*
 * Wraps a SiteInfoLabels root so that its SiteInfoLabel children load into one array.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SiteInfoLabels", IsNullable = false, Namespace = "")]
    public class SiteInfoLabelsDto
    {
        /// <summary>
        /// Items repeat directly under the root, with no wrapper element around them.
        /// </summary>
        [XmlElement(ElementName = "SiteInfoLabel", IsNullable = false, Namespace = "")]
        public SiteInfoLabelDto[] Items { get; set; }
    }
}
