/*
 * Groups LicenseDoorIntegration entries under a LicenseDoorIntegrations root; XmlElement on the
 * array writes each item directly under the root with no extra wrapping element.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "LicenseDoorIntegrations", IsNullable = false, Namespace = "")]
    public class LicenseDoorIntegrationsDto
    {

        /// <summary>
        /// A null array writes no items, and an empty document reads back as null rather than an
        /// empty array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorIntegration", IsNullable = false, Namespace = "")]
        public LicenseDoorIntegrationDto[] Items
        {
            get;
            set;
        }
    }
}
