namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Class Sequence.
    /// </summary>
    [XmlRoot(ElementName = "sequence")]
    public class Sequence
    {
        /// <summary>
        /// Gets or sets the property.
        /// </summary>
        /// <value>The property.</value>
        [XmlElement(ElementName = "property")]
        public List<Property> Property { get; set; }

        /// <summary>
        /// Gets or sets the recover.
        /// </summary>
        /// <value>The recover.</value>
        [XmlAttribute(AttributeName = "recover")]
        public string Recover { get; set; }
    }
}
