/*
 * Binds the status report of a directory-service link, an LDAPInformation element with no
 * namespace, for XmlSerializer. Identity fields and connection times stay as text. Transaction
 * counters are nullable integers that stay null when their element is absent. The connection state
 * is read through EnumSerializer.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    [XmlRoot(ElementName = "LDAPInformation", Namespace = "")]
    public class LdapInformationDto
    {
        [XmlElement("Version")]
        public string Version { get; set; }

        [XmlElement("Startup")]
        public string Startup { get; set; }

        [XmlElement("UniqueID")]
        public string UniqueId { get; set; }

        /// <summary>
        /// Because it is wrapped in Nullable, EnumSerializer&lt;ConnectionStates&gt; must be a
        /// struct; the property stays null when no ConnectionState element is present.
        /// </summary>
        [XmlElement("ConnectionState")]
        public EnumSerializer<ConnectionStates>? ConnectionState { get; set; }

        [XmlElement("LastConnection")]
        public string LastConnection { get; set; }

        [XmlElement("LastConnectionTime")]
        public string LastConnectionTime { get; set; }

        [XmlElement("NumberOfTransactionsAtLastConnection")]
        public int? NumberOfTransactionsAtLastConnection { get; set; }

        [XmlElement("NumberOfTransactionsSucceededAtLastConnection")]
        public int? NumberOfTransactionsSucceededAtLastConnection { get; set; }

        [XmlElement("LastFailedConnectionDateTime")]
        public string LastFailedConnectionDateTime { get; set; }

        [XmlElement("TotalTransactionsSinceLastStartup")]
        public int? TotalTransactionsSinceLastStartup { get; set; }

        [XmlElement("TotalTransactionsSucceededSinceLastStartup")]
        public int? TotalTransactionsSucceededSinceLastStartup { get; set; }
    }
}
