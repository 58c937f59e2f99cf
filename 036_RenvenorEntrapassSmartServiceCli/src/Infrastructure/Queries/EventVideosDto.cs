/*
 * Collects the EventVideo elements of an EventVideos response into Items; it is the result type
 * GetEventVideoListCommandQuery reads into.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("EventVideos", Namespace="", IsNullable=false)]
    public class EventVideosDto {
        
        [System.Xml.Serialization.XmlElementAttribute("EventVideo")]
        public EventVideoDto[] Items { get; set; }
    }
}
