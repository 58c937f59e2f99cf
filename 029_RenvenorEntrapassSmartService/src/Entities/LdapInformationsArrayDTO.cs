/*
 * Wraps LDAP information entries. Each LDAPInformation element sits directly under the
 * LDAPInformations root and becomes one LdapInformationDTO in Items.
 */
using System.Xml.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Entities
{
    [XmlRoot(ElementName = "LDAPInformations", IsNullable = false)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "These are actually data strucures / entities")]
    public class LdapInformationsArrayDTO
    {
        /// <summary>
        /// Nothing here puts an empty array in place of a null Items.
        /// </summary>
        [XmlElement("LDAPInformation", Form = XmlSchemaForm.Unqualified)]
        public LdapInformationDTO[] Items { get; set; }
    }
}
