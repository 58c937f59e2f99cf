/*
 * Maps one door entry to a DoorItem XML element. The entry has an ID, name, site, connection, an
 * update flag and a timezone ID, and every field is optional. The ShouldSerialize methods each
 * test their value for null, so an unset value writes no element.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class DoorListDto.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorItem", IsNullable = false, Namespace = "")]
    public class DoorItemListDto
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [XmlElement(ElementName = "ID")]
        public int? ID { get; set; }

        /// <summary>
        /// Should the serialize identifier.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeID()
        {
            // A null ID leaves the ID element out; 0 counts as set and is written.
            return this.ID != null;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Should the serialize name.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeName()
        {
            // A null Name writes no element, while an empty string writes an empty Name element.
            return this.Name != null;
        }

        /// <summary>
        /// Gets or sets the name of the site.
        /// </summary>
        /// <value>The name of the site.</value>
        [XmlElement(ElementName = "SiteName")]
        public string SiteName { get; set; }

        /// <summary>
        /// Should the serialize site name.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeSiteName()
        {
            // SiteName follows the same rule: only null leaves the SiteName element out.
            return this.SiteName != null;
        }

        /// <summary>
        /// Gets or sets the name of the connection.
        /// </summary>
        /// <value>The name of the connection.</value>
        [XmlElement(ElementName = "ConnectionName")]
        public string ConnectionName { get; set; }

        /// <summary>
        /// Should the serialize connection name.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeConnectionName()
        {
            // ConnectionName also follows this rule, so an empty connection name is still sent as
            // an empty element.
            return this.ConnectionName != null;
        }

        /// <summary>
        /// Gets or sets the update required.
        /// </summary>
        /// <value>The update required.</value>
        [XmlElement(ElementName = "UpdateRequired")]
        public int? UpdateRequired { get; set; }

        /// <summary>
        /// Should the serialize update required.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeUpdateRequired()
        {
            // UpdateRequired is a nullable number, so null keeps the element out, whereas 0 is
            // written as 0.
            return this.UpdateRequired != null;
        }

        /// <summary>
        /// Gets or sets the timezone identifier.
        /// </summary>
        /// <value>The timezone identifier.</value>
        [XmlElement(ElementName = "TimezoneID")]
        public string TimezoneID { get; set; }

        /// <summary>
        /// Determines whether [should serialize timezone identifier required].
        /// </summary>
        /// <returns><c>true</c> if [should serialize timezone identifier required]; otherwise, <c>false</c>.</returns>
        public bool ShouldSerializeTimezoneIDRequired()
        {
            // Returns true only when TimezoneID is not null. The timezone ID is held as text
            // rather than as a number, unlike the door ID.
            return this.TimezoneID != null;
        }
    }
}
