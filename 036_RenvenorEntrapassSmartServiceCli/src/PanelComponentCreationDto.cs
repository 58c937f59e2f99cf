// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Xml.Serialization;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    /// <summary>
    /// Creation data for a panel component, read and written as a PanelComponentCreation element in
    /// no namespace, with both fields optional.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelComponentCreation", IsNullable = false, Namespace = "")]
    public class PanelComponentCreationDto : DataComponentDto
    {
        [XmlElement(ElementName = "PanelComponentCreationId")]
        public int? PanelComponentCreationId { get; set; }

        [XmlElement(ElementName = "PanelComponentCreationInstance")]
        public int? PanelComponentCreationInstance { get; set; }

        /// <summary>
        /// XmlSerializer consults these by name: an id or instance without a value writes no
        /// element, so a caller can send just one of the two.
        /// </summary>
        public bool ShouldSerializePanelComponentCreationId()
        {
            return PanelComponentCreationId.HasValue;
        }

        public bool ShouldSerializePanelComponentCreationInstance()
        {
            return PanelComponentCreationInstance.HasValue;
        }
    }
}
