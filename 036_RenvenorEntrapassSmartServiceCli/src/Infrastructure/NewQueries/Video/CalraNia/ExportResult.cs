namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class ExportResult.
    /// </summary>
    [XmlRoot(ElementName = "property")]
    public class ExportResult
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [XmlElement(ElementName = "value")]
        public string Value { get; set; }
    }
}
