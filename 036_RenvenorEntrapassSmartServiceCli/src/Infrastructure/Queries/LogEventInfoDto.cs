/*
 * Carries one log event as XML on top of DataComponentDto: information text, a severity, an event
 * number and up to four parameter and reference pairs. Optional strings are left out of the XML
 * when null through their ShouldSerialize methods, while Severity and Event are always written.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    using BusinessModels = Renvenor.Entrapass.SmartService.Client.Business.Models;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("LogEventInfo", Namespace="", IsNullable=false)]
    public class LogEventInfoDto : DataComponentDto {
        
        [System.Xml.Serialization.XmlElementAttribute("Informations")]
        public string Informations { get; set; }

        /// <summary>
        /// Returning false when Informations is null makes XmlSerializer skip that element.
        /// </summary>
        public bool ShouldSerializeInformations()
        {
            return Informations != null;
        }

        /// <summary>
        /// Severity is a non-nullable EnumSerializer with no ShouldSerialize method, so it is
        /// always serialized, written with its default when never set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Severity")]
        public EnumSerializer<BusinessModels.EventSeverity> Severity { get; set; }
        
        /// <summary>
        /// Event is a plain int; an unset value goes out as 0, and a missing element reads back as
        /// 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Event")]
        public int Event { get; set; }

        /// <summary>
        /// Param1 through Param4 each pair with Refer1 through Refer4; every member is checked on
        /// its own, so a parameter may be written without its reference.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Param1")]
        public string Param1 { get; set; }

        public bool ShouldSerializeParam1()
        {
            return Param1 != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Refer1")]
        public string Refer1 { get; set; }

        public bool ShouldSerializeRefer1()
        {
            return Refer1 != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Param2")]
        public string Param2 { get; set; }

        public bool ShouldSerializeParam2()
        {
            return Param2 != null;
        }


        [System.Xml.Serialization.XmlElementAttribute("Refer2")]
        public string Refer2 { get; set; }

        public bool ShouldSerializeRefer2()
        {
            return Refer2 != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Param3")]
        public string Param3 { get; set; }

        public bool ShouldSerializeParam3()
        {
            return Param3 != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Refer3")]
        public string Refer3 { get; set; }

        public bool ShouldSerializeRefer3()
        {
            return Refer3 != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Param4")]
        public string Param4 { get; set; }

        public bool ShouldSerializeParam4()
        {
            return Param4 != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Refer4")]
        public string Refer4 { get; set; }

        public bool ShouldSerializeRefer4()
        {
            return Refer4 != null;
        }
    }
}
