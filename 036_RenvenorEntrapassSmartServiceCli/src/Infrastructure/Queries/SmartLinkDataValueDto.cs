/*
 * XML shape for one SmartLinkDataValue element, holding its Value text.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true), XmlRoot(ElementName = "SmartLinkDataValue")]
    public class SmartLinkDataValueDto
    {
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }
    }
}
