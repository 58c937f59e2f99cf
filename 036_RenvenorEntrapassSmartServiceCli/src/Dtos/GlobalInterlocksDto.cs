/*
 * Holds a list of global interlocks under a GlobalInterlocks root element. Because Items uses
 * XmlElement rather than XmlArray, each entry is a repeated GlobalInterlock child with no inner
 * wrapper element.
 */
using System.Net.Http;

namespace Renvenor.Entrapass.SmartService.Client.Dtos
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "GlobalInterlocks", IsNullable = false, Namespace = "")]
    public class GlobalInterlocksDto
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "GlobalInterlock", IsNullable = false, Namespace = "")]
        public GlobalInterlockDto[] Items { get; set; }
    }
}
