/*
 * Adds a relay identifier and an optional ATValue string to the fields inherited from
 * DeviceFeaturesDto, under the XML root RelayFeatures.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RelayFeatures", IsNullable=false, Namespace="")]
    public class RelayFeaturesDto : DeviceFeaturesDto
    {
        /// <summary>
        /// RelayID is not nullable, so it is always written, and it reads as 0 when the element is
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RelayID")]
        public int RelayID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ATValue")]
        public string ATValue { get; set; }
        public bool ShouldSerializeATValue()
        {
            return ATValue != null;
        }
    }
}
