/*
 * Maps the ArrayOfLightComponentOfGateway XML root, with no namespace, to gateway light
 * components, adding a typed Items array to the ArrayOfLightComponentDto base.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfLightComponentOfGateway", Namespace="", IsNullable=false)]
    public class ArrayOfLightComponentOfGatewayDto : ArrayOfLightComponentDto
    {
        /// <summary>
        /// Each LightComponentOfGateway element sits directly under the root, with no wrapper
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LightComponentOfGateway")]
        public LightComponentOfGatewayDto[] Items { get; set; }
    }
}
