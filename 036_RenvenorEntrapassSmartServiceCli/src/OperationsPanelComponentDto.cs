// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Xml.Serialization;

    using Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    /// <summary>
    /// One operation entry as XML in no namespace, under an OperationsPanelComponent element; lists
    /// of these arrive wrapped in OperationsPanelComponentsDto.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "OperationsPanelComponent", IsNullable = false, Namespace = "")]
    public class OperationsPanelComponentDto : DataComponentDto
    {
        /// <summary>
        /// PanelTypeReferenceId, PanelType and EventNumber are non-nullable with no ShouldSerialize
        /// method, so they are always written, as zero or the default when unset.
        /// </summary>
        [XmlElement(ElementName = "PanelTypeReferenceId")]
        public int PanelTypeReferenceId { get; set; }

        [XmlElement(ElementName = "PanelType")]
        public EnumSerializer<PanelTypes> PanelType { get; set; }

        [XmlElement(ElementName = "PanelTypeDescription")]
        public string PanelTypeDescription { get; set; }

        [XmlElement(ElementName = "ActionDescription")]
        public string ActionDescription { get; set; }

        [XmlElement(ElementName = "ActionField")]
        public string ActionField { get; set; }

        [XmlElement(ElementName = "ParameterField")]
        public string ParameterField { get; set; }

        [XmlElement(ElementName = "ExtraParameterField")]
        public string ExtraParameterField { get; set; }

        /// <summary>
        /// Nullable wrapper, so HasValue below is the Nullable property and EnumSerializer must be
        /// a struct.
        /// </summary>
        [XmlElement(ElementName = "PanelComponentOfType")]
        public EnumSerializer<PanelComponentOfTypes>? PanelComponentOfType { get; set; }

        [XmlElement(ElementName = "ActionValue")]
        public string ActionValue { get; set; }

        [XmlElement(ElementName = "EventNumber")]
        public int EventNumber { get; set; }

        /// <summary>
        /// XmlSerializer calls each ShouldSerialize method matching a property name to decide
        /// whether to write that element; here every optional string is written only when not null,
        /// so an empty string still produces an empty element.
        /// </summary>
        public bool ShouldSerializePanelTypeDescription()
        {
            return PanelTypeDescription != null;
        }

        public bool ShouldSerializeActionDescription()
        {
            return ActionDescription != null;
        }

        public bool ShouldSerializeActionField()
        {
            return ActionField != null;
        }

        public bool ShouldSerializeParameterField()
        {
            return ParameterField != null;
        }

        public bool ShouldSerializeExtraParameterField()
        {
            return ExtraParameterField != null;
        }

        /// <summary>
        /// A null component type writes no PanelComponentOfType element at all.
        /// </summary>
        public bool ShouldSerializePanelComponentOfType()
        {
            return PanelComponentOfType.HasValue;
        }

        public bool ShouldSerializeActionValue()
        {
            return ActionValue != null;
        }
    }
}
