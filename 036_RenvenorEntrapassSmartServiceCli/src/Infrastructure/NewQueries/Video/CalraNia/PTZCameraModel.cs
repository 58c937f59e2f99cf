namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// A camera PTZ request: the method to call and its parameters.
    /// </summary>
    [XmlRoot(ElementName = "method")]
    public class PTZCameraModel
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlElement(ElementName = "parameter")]
        public List<PTZCameraParameter> Parameter { get; set; }
    }
}
