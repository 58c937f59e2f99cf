/*
 * Wraps LDAP configuration entries. Each LDAPConfiguration element sits directly under the
 * LDAPConfigurations root and becomes one LdapConfigurationDTO in Items.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Entities
{
    [XmlRoot(ElementName = "LDAPConfigurations", IsNullable = false)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "These are actually data strucures / entities")]
    public class LdapConfigurationsDTO
    {
        /// <summary>
        /// The XML uses upper-case LDAP while the C# types use Ldap. Only the attribute strings
        /// have to match.
        /// </summary>
        [XmlElement("LDAPConfiguration", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LdapConfigurationDTO[] Items { get; set; }
    }
}
