/*
 * Groups double-click definitions under a GraphicDblClickDefinitions root element. XmlElement on
 * the array makes each item a direct, repeated GraphicDblClickDefinition child rather than a
 * nested array element.
 */
using System.Net.Http;


namespace Renvenor.Entrapass.SmartService.Client.Dtos
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "GraphicDblClickDefinitions", IsNullable = false, Namespace = "")]
    public class GraphicDblClickDefinitionsDto
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "GraphicDblClickDefinition", IsNullable = false, Namespace = "")]
        public GraphicDblClickDefinitionDto[] Items { get; set; }
    }
}
