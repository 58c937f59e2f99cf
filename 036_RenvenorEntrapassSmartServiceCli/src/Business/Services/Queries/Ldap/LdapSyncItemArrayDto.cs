/*
 * An LDAPSyncItems root with no namespace whose repeated LDAPSyncItem children are read straight
 * into Items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    [XmlRoot(ElementName = "LDAPSyncItems", Namespace = "")]
    public class LdapSyncItemArrayDto
    {
        [XmlElement("LDAPSyncItem")]
        public LdapSyncItemDto[] Items { get; set; }
    }
}
