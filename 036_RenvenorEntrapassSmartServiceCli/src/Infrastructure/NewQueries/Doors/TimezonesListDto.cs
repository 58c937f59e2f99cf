/*
 * Maps one timezone entry, made of a SaltoReference, a name and a PelreriaName, all text, to a
 * Timezone XML element. Each ShouldSerialize method keeps its element out of the output while the
 * value is null.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class TimezonesListDto.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Timezone", IsNullable = false, Namespace = "")]
    public class TimezonesListDto
    {
        /// <summary>
        /// Gets or sets the SALTO reference.
        /// </summary>
        /// <value>The SALTO reference.</value>
        [XmlElement(ElementName = "SaltoReference")]
        public string SaltoReference { get; set; }

        /// <summary>
        /// Should the serialize SALTO reference time.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeSaltoReference()
        {
            // Only null drops SaltoReference; an empty string is still written as an empty
            // element.
            return this.SaltoReference != null;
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
            // Name follows the same rule: null drops the element and an empty string keeps it.
            return this.Name != null;
        }

        /// <summary>
        /// Gets or sets the name of the pelreria.
        /// </summary>
        /// <value>The name of the pelreria.</value>
        [XmlElement(ElementName = "PelreriaName")]
        public string PelreriaName { get; set; }

        /// <summary>
        /// Should the serialize pelreria name.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializePelreriaName()
        {
            // PelreriaName is also left out only when null, so clearing it to an empty string
            // still sends an empty PelreriaName element.
            return this.PelreriaName != null;
        }
    }
}
