/*
 * Maps the ArrayOfLightComponentOfGatewaySite XML root, with no namespace, to gateway site light
 * components, adding a typed Items array to the ArrayOfLightComponentDto base.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfLightComponentOfGatewaySite", Namespace="", IsNullable=false)]
    public class ArrayOfLightComponentOfGatewaySiteDto : ArrayOfLightComponentDto
    {
        /// <summary>
        /// Each LightComponentOfGatewaySite element sits directly under the root, with no wrapper
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LightComponentOfGatewaySite")]
        public LightComponentOfGatewaySiteDto[] Items { get; set; }
    }
}
