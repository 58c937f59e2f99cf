/*
 * Response body for the SpecialData GET that GetSaltoSpecialDataCommandQuery sends. It is read
 * from a SpecialData root whose single Result element arrives as a string.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SpecialData", IsNullable = false, Namespace = "")]
    public class SpecialDataDto : DataComponentDto
    {
        [XmlElement(ElementName = "Result", IsNullable = false, Namespace = "")]
        public string Result { get; set; }
    }
}
