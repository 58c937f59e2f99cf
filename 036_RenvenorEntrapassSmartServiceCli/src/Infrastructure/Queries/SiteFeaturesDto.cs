/*
 * Maps one SiteFeatures XML element for XmlSerializer, adding controller counts and a connection
 * type to the members of ComponentFeaturesDto.
 */
using System.Xml.Serialization;

using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SiteFeatures", IsNullable = false, Namespace = "")]
    public class SiteFeaturesDto : ComponentFeaturesDto
    {
        /// <summary>
        /// Both counts are plain ints, so they are always written and read as 0 when their element
        /// is absent.
        /// </summary>
        [XmlElement(ElementName = "DefinedControllers")]
        public int DefinedControllers { get; set; }

        [XmlElement(ElementName = "DisableControllers")]
        public int DisableControllers { get; set; }

        [XmlElement(ElementName = "ConnectionType")]
        public EnumSerializer<ConnectionTypes> ConnectionType { get; set; }
    }
}
