/*
 * Declares the XML shapes that XmlSerializer uses for component data: a component's feature
 * record, its full status as a list of line statuses, and single and list forms of component info.
 * ComponentFeaturesDto and ComponentInfoDto extend DataComponentDto and add their own elements to
 * whatever it declares.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using Newtonsoft.Json;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="ComponentFeatures", IsNullable = false, Namespace = "")]
    public class ComponentFeaturesDto : DataComponentDto
    {
        [XmlElement(ElementName="PrimaryName")]
        public string PrimaryName { get; set; }

        /// <summary>
        /// XmlSerializer calls a ShouldSerializePrimaryName method by naming convention and omits
        /// the element when it returns false, so a null name is left out of the output.
        /// </summary>
        public bool ShouldSerializePrimaryName()
        {
            return (PrimaryName != null);
        }

        [XmlElement(ElementName="SecondaryName")]
        public string SecondaryName { get; set; }

        public bool ShouldSerializeSecondaryName()
        {
            return (SecondaryName != null);
        }

        /// <summary>
        /// The int properties from here on have no ShouldSerialize method, so they are always
        /// written, as 0 when never set.
        /// </summary>
        [XmlElement(ElementName="GatewayId")]
        public int GatewayId { get; set; }

        [XmlElement(ElementName="Define")]
        public BooleanXmlSerializable Define { get; set; }

        [XmlElement(ElementName="SiteId")]
        public int SiteId { get; set; }

        [XmlElement(ElementName="GatewayType")]
        public EnumSerializer<Renvenor.Entrapass.SmartService.Client.Business.Models.GatewayTypes> GatewayType { get; set; }

        [XmlElement(ElementName = "Graphic")]
        public int Graphic { get; set; }

        [XmlElement(ElementName = "VideoView")]
        public int VideoView { get; set; }

        [XmlElement(ElementName = "ClusterId")]
        public int ClusterId { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ComponentFullStatus", IsNullable = false, Namespace = "")]
    public class ComponentFullStatusDto
    {
        /// <summary>
        /// Each LineStatus element sits directly under ComponentFullStatus, with no wrapper element
        /// around the list.
        /// </summary>
        [XmlElement(ElementName = "LineStatus", IsNullable = false, Namespace = "")]
        public LineStatusDto[] Items { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="ComponentInfo", IsNullable = false, Namespace = "")]
    public class ComponentInfoDto : DataComponentDto
    {
        [XmlElement(ElementName="PkData")]
        public int PkData { get; set; }

        [XmlElement(ElementName="StateInfo")]
        public EnumSerializer<Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStateInfos> StateInfo { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="ComponentInfos", IsNullable=false, Namespace = "")]
    public class ComponentInfosDto
    {
        /// <summary>
        /// Same unwrapped layout: ComponentInfo elements repeat directly under the ComponentInfos
        /// root.
        /// </summary>
        [XmlElement(ElementName="ComponentInfo", IsNullable = false, Namespace = "")]
        public ComponentInfoDto[] Items { get; set; }
    }
}
