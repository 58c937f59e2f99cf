/*
 * Extends DeviceItemDto with a relay's mode and two schedule identifiers, read and written as the
 * RelayItem XML element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RelayItem", IsNullable=false, Namespace="")]
    public class RelayItemDto : DeviceItemDto
    {
        [System.Xml.Serialization.XmlElementAttribute("Mode")]
        public EnumSerializer<Business.Models.OperationModes> Mode { get; set; }

        /// <summary>
        /// Both schedule IDs are plain ints with no ShouldSerialize method, so they are always
        /// written and default to 0 when missing on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ActivationScheduleID")]
        public int ActivationScheduleID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DisableScheduleID")]
        public int DisableScheduleID { get; set; }
    }
}
