/*
 * One sync record: a numeric directory id, which must parse as an integer or deserialization
 * fails, and its last sync time as raw text.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    [XmlRoot(ElementName = "LDAPSyncItem", Namespace = "")]
    public class LdapSyncItemDto
    {
        [XmlElement("ActiveDirectoryID")]
        public int? ActiveDirectoryId { get; set; }

        [XmlElement("LastSync")]
        public string LastSync { get; set; }
    }
}
