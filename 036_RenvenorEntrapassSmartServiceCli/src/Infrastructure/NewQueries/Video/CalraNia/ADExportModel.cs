namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// An export request: the method to call and its parameters.
    /// </summary>
    [XmlRoot(ElementName = "method")]
    public class ADExportModel
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlElement(ElementName = "parameter")]
        public List<ExportParameter> Parameter { get; set; }
    }
}
