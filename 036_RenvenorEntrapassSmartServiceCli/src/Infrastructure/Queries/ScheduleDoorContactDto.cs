/*
 * Holds a single DoorID under a ScheduleDoorContact root; the int is not nullable and has no
 * ShouldSerialize method, so it is always written, and a missing element reads back as 0.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "ScheduleDoorContact", IsNullable = false, Namespace = "")]
    public class ScheduleDoorContactDto
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DoorID")]
        public int DoorID
        {
            get;
            set;
        }
    }
}
