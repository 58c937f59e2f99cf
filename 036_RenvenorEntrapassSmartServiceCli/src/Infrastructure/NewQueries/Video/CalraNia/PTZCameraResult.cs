namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class PTZCameraResult.
    /// </summary>
    [XmlRoot(ElementName = "property")]
    public class PTZCameraResult
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [XmlElement(ElementName = "value")]
        public string Value { get; set; }
    }
}
