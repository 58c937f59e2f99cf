/*
 * XML shapes for operation info replies: the OperationInfos root wraps repeated OperationInfo
 * elements. Each element is a DataComponentDto with an action description and an action value,
 * plus optional panel and component types.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "OperationInfo", IsNullable = false, Namespace = "")]
    public class OperationInfoDto : DataComponentDto
    {
        [XmlElement(ElementName = "ActionDescription")]
        public string ActionDescription { get; set; }

        [XmlElement(ElementName = "ActionValue")]
        public string ActionValue { get; set; }

        /// <summary>
        /// EnumSerializer is used as a nullable value, so an absent type stays null and
        /// ShouldSerializePanelType leaves the element out; the string fields are likewise skipped
        /// when null.
        /// </summary>
        [XmlElement(ElementName = "PanelType")]
        public EnumSerializer<PanelTypes>? PanelType { get; set; }

        [XmlElement(ElementName = "ComponentType")]
        public EnumSerializer<PanelComponentOfTypes>? ComponentType { get; set; }

        public bool ShouldSerializeActionDescription() { return ActionDescription != null; }

        public bool ShouldSerializeActionValue() { return ActionValue != null; }

        public bool ShouldSerializePanelType() { return PanelType.HasValue; }
        public bool ShouldSerializeComponentType() { return ComponentType.HasValue; }        
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "OperationInfos" ,IsNullable = false, Namespace = "")]
    public class OperationInfosDto
    {
        [XmlElement(ElementName = "OperationInfo", IsNullable = false, Namespace = "")]
        public OperationInfoDto[] Items { get; set; }
    }
}
