/*
 * Maps a sync record that pairs a directory ID with its last sync text, plus the LDAPSyncItems
 * list that UpdateLDAPLastSyncCommandQuery sends in a PUT.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LDAPSyncItem", IsNullable = false, Namespace = "")]
    public class LDAPSyncItemDto
    {
        /// <summary>
        /// An int here, although LDAPConfigurationDto keeps ActiveDirectoryID as a string, so
        /// values must be converted when copying across.
        /// </summary>
        [XmlElement(ElementName = "ActiveDirectoryID")]
        public int? ActiveDirectoryID { get; set; }

        [XmlElement(ElementName = "LastSync")]
        public string LastSync { get; set; }

        /// <summary>
        /// An ID of 0 is still written; only null is left out.
        /// </summary>
        public bool ShouldSerializeActiveDirectoryID()
        {
            return this.ActiveDirectoryID.HasValue;
        }

        public bool ShouldSerializeLastSync()
        {
            return this.LastSync != null;
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LDAPSyncItems", IsNullable = false, Namespace = "")]
    public class LDAPSyncItemsDto
    {
        /// <summary>
        /// Each LDAPSyncItem child becomes one Items entry, with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "LDAPSyncItem", IsNullable = false, Namespace = "")]
        public LDAPSyncItemDto[] Items { get; set; }
    }
}
