/*
 * Maps an Integrations list whose Integration entries each hold an IntegrationID and optional
 * Description and PanelType strings.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Integration", Namespace = "", IsNullable = false)]
    public class IntegrationDto
    {

        /// <summary>
        /// Plain int with no ShouldSerialize method, so IntegrationID is always written, as 0 if
        /// never set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("IntegrationID")]
        public int IntegrationID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public string Description
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PanelType")]
        public string PanelType
        {
            get;
            set;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        public bool ShouldSerializePanelType()
        {
            return PanelType != null;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Integrations", Namespace = "", IsNullable = false)]
    public class IntegrationsDto
    {

        /// <summary>
        /// XmlElement on the array, unlike XmlArray, puts each Integration directly under the
        /// Integrations root, so a document with three Integration children reads back as an Items
        /// array of length three.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Integration", Namespace = "", IsNullable = false)]
        public IntegrationDto[] Items
        {
            get;
            set;
        }
    }
}
