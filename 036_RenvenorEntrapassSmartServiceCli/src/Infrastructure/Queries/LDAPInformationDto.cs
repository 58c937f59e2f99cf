/*
 * Maps the LDAP connection status record and its LDAPInformations list wrapper for XML. The
 * counters are int?, and ConnectionState wraps the ConnectionStates enum in EnumSerializer, so
 * each can be absent. The ShouldSerialize methods write a field only when it is set, which lets
 * SetLDAPInformationsCommandQuery send just the known values. It has no DataComponentDto base, so
 * only these eleven fields travel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    using Renvenor.Entrapass.SmartService.Client.Business.Models;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LDAPInformation", IsNullable = false, Namespace = "")]
    public class LDAPInformationDto
    {
        [XmlElement(ElementName = "Version")]
        public string Version { get; set; }

        [XmlElement(ElementName = "Startup")]
        public string Startup { get; set; }

        [XmlElement(ElementName = "UniqueID")]
        public string UniqueID { get; set; }

        /// <summary>
        /// EnumSerializer is wrapped in Nullable, so it is a value type; an absent element leaves
        /// null, and ShouldSerializeConnectionState then omits it.
        /// </summary>
        [XmlElement(ElementName = "ConnectionState")]
        public EnumSerializer<ConnectionStates>? ConnectionState { get; set; }

        /// <summary>
        /// Date and time fields are raw strings, passed through without parsing.
        /// </summary>
        [XmlElement(ElementName = "LastConnection")]
        public string LastConnection { get; set; }

        [XmlElement(ElementName = "LastConnectionTime")]
        public string LastConnectionTime { get; set; }

        /// <summary>
        /// The counts come in pairs, total and succeeded, such as 10 transactions with 8 succeeded;
        /// nothing here checks that succeeded stays at or below the total.
        /// </summary>
        [XmlElement(ElementName = "NumberOfTransactionsAtLastConnection")]
        public int? NumberOfTransactionsAtLastConnection { get; set; }

        [XmlElement(ElementName = "NumberOfTransactionsSucceededAtLastConnection")]
        public int? NumberOfTransactionsSucceededAtLastConnection { get; set; }

        [XmlElement(ElementName = "LastFailedConnectionDateTime")]
        public string LastFailedConnectionDateTime { get; set; }

        /// <summary>
        /// These totals run since startup, as distinct from the per-connection counts above, and
        /// each half is optional.
        /// </summary>
        [XmlElement(ElementName = "TotalTransactionsSinceLastStartup")]
        public int? TotalTransactionsSinceLastStartup { get; set; }

        [XmlElement(ElementName = "TotalTransactionsSucceededSinceLastStartup")]
        public int? TotalTransactionsSucceededSinceLastStartup { get; set; }

        public bool ShouldSerializeVersion()
        {
            return this.Version != null;
        }

        public bool ShouldSerializeStartup()
        {
            return this.Startup != null;
        }

        public bool ShouldSerializeUniqueID()
        {
            return this.UniqueID != null;
        }

        /// <summary>
        /// HasValue is true for any set value, so a ConnectionState holding the enum's zero member
        /// is still written.
        /// </summary>
        public bool ShouldSerializeConnectionState()
        {
            return this.ConnectionState.HasValue;
        }

        public bool ShouldSerializeLastConnection()
        {
            return this.LastConnection != null;
        }

        public bool ShouldSerializeLastConnectionTime()
        {
            return this.LastConnectionTime != null;
        }

        /// <summary>
        /// A count of 0 is written, since only a missing value is skipped.
        /// </summary>
        public bool ShouldSerializeNumberOfTransactionsAtLastConnection()
        {
            return this.NumberOfTransactionsAtLastConnection.HasValue;
        }

        public bool ShouldSerializeNumberOfTransactionsSucceededAtLastConnection()
        {
            return this.NumberOfTransactionsSucceededAtLastConnection.HasValue;
        }

        public bool ShouldSerializeLastFailedConnectionDateTime()
        {
            return this.LastFailedConnectionDateTime != null;
        }

        public bool ShouldSerializeTotalTransactionsSinceLastStartup()
        {
            return this.TotalTransactionsSinceLastStartup.HasValue;
        }

        public bool ShouldSerializeTotalTransactionsSucceededSinceLastStartup()
        {
            return this.TotalTransactionsSucceededSinceLastStartup.HasValue;
        }
    }

    /// <summary>
    /// List root sent by SetLDAPInformationsCommandQuery; each LDAPInformation child becomes one
    /// Items entry, with no wrapper element.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LDAPInformations", IsNullable = false, Namespace = "")]
    public class LDAPInformationsDto
    {
        [XmlElement(ElementName = "LDAPInformation", IsNullable = false, Namespace = "")]
        public LDAPInformationDto[] Items { get; set; }
    }
}
