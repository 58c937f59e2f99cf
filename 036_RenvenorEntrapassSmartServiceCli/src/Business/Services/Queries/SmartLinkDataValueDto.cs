/*
 * Describes a SmartLinkDataValue XML element whose Value child holds the text of one data value.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SmartLinkDataValue")]
    public class SmartLinkDataValueDto
    {
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }
    }
}
