/*
 * Deserialization target for an EventDescriptions response, whose root holds EventDescription
 * elements side by side.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("EventDescriptions", Namespace="", IsNullable=false)]
    public class EventDescriptionsDto {
        
        /// <summary>
        /// XmlElement on an array means no inner wrapper: the items repeat directly under the root.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EventDescription")]
        public EventDescriptionDto[] Items { get; set; }
    }
}
