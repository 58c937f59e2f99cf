// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Xml.Serialization;

    /// <summary>
    /// Root wrapper for the operations list returned by ListOperationsPanelComponentsCommandQuery.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "OperationsPanelComponents", IsNullable = false, Namespace = "")]
    public class OperationsPanelComponentsDto
    {
        /// <summary>
        /// XmlElement on an array puts each OperationsPanelComponent element straight under the
        /// root, with no extra container element.
        /// </summary>
        [XmlElement(ElementName = "OperationsPanelComponent", IsNullable = false, Namespace = "")]
        public OperationsPanelComponentDto[] Items { get; set; }
    }
}
