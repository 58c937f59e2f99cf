namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Class PresetList.
    /// </summary>
    [XmlRoot(ElementName = "property")]
    public class PresetList
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [XmlElement(ElementName = "value")]
        public List<PTZValue> Value { get; set; }
    }
}
