using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Enrollments
{
    /// <summary>
    ///    Status item info.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "StatusItem", IsNullable = false)]
    public class StatusItemDto
    {
        /// <summary>
        ///    The item description.
        /// </summary>
        [XmlElement("Description")]
        public string Description { get; set; }
    }
}
