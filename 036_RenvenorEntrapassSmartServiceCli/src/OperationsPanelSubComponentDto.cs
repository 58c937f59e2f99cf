// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Xml.Serialization;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    /// <summary>
    /// A sub-component with its operations, as XML in no namespace under an
    /// OperationsPanelSubComponent element.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "OperationsPanelSubComponent", IsNullable = false, Namespace = "")]
    public class OperationsPanelSubComponentDto : DataComponentDto
    {
        [XmlElement(ElementName = "PkData")]
        public int? PkData { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "Operations")]
        public OperationInfosDto Operations { get; set; }

        /// <summary>
        /// XmlSerializer uses these methods to skip PkData when it has no value and Description
        /// when null; Operations has no such method.
        /// </summary>
        public bool ShouldSerializePkData()
        {
            return PkData.HasValue;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }
    }
}
