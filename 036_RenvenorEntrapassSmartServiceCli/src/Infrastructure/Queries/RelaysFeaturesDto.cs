/*
 * Holds the RelaysFeatures document that GetRelaysFeaturesCommandQuery deserializes its response
 * into.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RelaysFeatures", IsNullable=false, Namespace="")]
    public class RelaysFeaturesDto
    {
        /// <summary>
        /// Each entry is a RelayFeatures child directly under the root, with no wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RelayFeatures", IsNullable=false, Namespace="")]
        public RelayFeaturesDto[] Items { get; set; }
    }
}
