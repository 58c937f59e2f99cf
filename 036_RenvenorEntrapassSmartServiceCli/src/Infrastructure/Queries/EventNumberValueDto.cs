/*
 * Reads or writes an EventNumberValue root that adds one EventNumber integer to the
 * DataComponentDto base; the number is always written, zero included.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("EventNumberValue", Namespace="", IsNullable=false)]
    public class EventNumberValueDto : DataComponentDto {
        
        [System.Xml.Serialization.XmlElementAttribute("EventNumber")]
        public int EventNumber { get; set; }
    }
}
