/*
 * Maps one calendar entry, an optional ID and a name, to an element named Calendars even though it
 * holds a single calendar. Unset values are left out when it is written.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class CalendarsItemListDto.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Calendars", IsNullable = false, Namespace = "")]
    public class CalendarsItemListDto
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
            // ID is written only when it has a value; 0 counts as a value.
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
            // Name is left out only when it is null; empty text is still written as an empty
            // element.
            return this.Name != null;
        }
    }
}
