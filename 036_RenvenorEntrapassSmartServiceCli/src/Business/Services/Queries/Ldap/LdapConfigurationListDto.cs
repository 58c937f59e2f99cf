/*
 * An LDAPConfigurations root with no namespace, whose LDAPConfiguration children fill Items
 * directly with no wrapper element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    [XmlRoot(ElementName = "LDAPConfigurations", Namespace = "")]
    public class LdapConfigurationListDto
    {
        [XmlElement("LDAPConfiguration")]
        public LdapConfigurationDto[] Items { get; set; }
    }
}
