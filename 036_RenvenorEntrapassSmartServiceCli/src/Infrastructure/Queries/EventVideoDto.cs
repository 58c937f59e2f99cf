/*
 * Describes one event video entry: its date-time, description and video record ID, each kept as a
 * string as received rather than parsed.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("EventVideo", Namespace="", IsNullable=false)]
    public class EventVideoDto {
        
        [System.Xml.Serialization.XmlElementAttribute("DateTime")]
        public string DateTime { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public string Description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VideoRecordID")]
        public string VideoRecordID { get; set; }

        /// <summary>
        /// Each of the three ShouldSerialize methods drops its element when the property is null;
        /// XmlSerializer matches them to properties by name, so their position after the properties
        /// does not matter.
        /// </summary>
        public bool ShouldSerializeDateTime()
        {
            return DateTime != null;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        public bool ShouldSerializeVideoRecordID()
        {
            return VideoRecordID != null;
        }
    }
}
