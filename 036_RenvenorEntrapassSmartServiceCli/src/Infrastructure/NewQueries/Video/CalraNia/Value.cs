namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class Value.
    /// </summary>
    [XmlRoot(ElementName = "value")]
    public class Value
    {
        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>The order.</value>
        [XmlAttribute(AttributeName = "order")]
        public string Order { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        [XmlText]
        public string Text { get; set; }
    }
}
