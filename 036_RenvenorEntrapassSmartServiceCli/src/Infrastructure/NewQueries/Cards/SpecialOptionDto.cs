/*
 * Maps a special option, an optional option number and its data text, to and from a SpecialOption
 * XML element, and writes only the values that are set.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Cards
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class SpecialOption.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SpecialOption", IsNullable = false, Namespace = "")]
    public class SpecialOptionDto
    {
        /// <summary>
        /// Gets or sets the option.
        /// </summary>
        /// <value>The option.</value>
        [XmlElement(ElementName = "Option")]
        public int? Option { get; set; }

        /// <summary>
        /// Should the serialize option.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeOption()
        {
            // A null Option leaves the Option element out; 0 counts as set and is written.
            return this.Option != null;
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        [XmlElement(ElementName = "Data")]
        public string Data { get; set; }

        /// <summary>
        /// Should the serialize data.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeData()
        {
            // Data is dropped only when it is null; an empty string still writes an empty Data
            // element.
            return this.Data != null;
        }
    }
}
