namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Class Property.
    /// </summary>
    [XmlRoot(ElementName = "property")]
    public class Property
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlElement(ElementName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        [XmlElement(ElementName = "parameter")]
        public Parameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [XmlElement(ElementName = "value")]
        public List<Value> Value { get; set; }

        /// <summary>
        /// Gets or sets the permission.
        /// </summary>
        /// <value>The permission.</value>
        [XmlElement(ElementName = "permission")]
        public string Permission { get; set; }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>The information.</value>
        [XmlElement(ElementName = "info")]
        public string Info { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        [XmlElement(ElementName = "user")]
        public string User { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
    }
}
