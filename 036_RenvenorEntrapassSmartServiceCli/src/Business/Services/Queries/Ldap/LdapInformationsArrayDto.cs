/*
 * An LDAPInformations root with no namespace that collects repeated LDAPInformation elements, with
 * no wrapper, into Items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    [XmlRoot(ElementName = "LDAPInformations", Namespace = "")]
    public class LdapInformationsArrayDto
    {
        [XmlElement("LDAPInformation")]
        public LdapInformationDto[] Items { get; set; }
    }
}
