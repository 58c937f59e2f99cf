/*
 * Holds one roll call entry under the RollCallInformation root: a date-time, a user name and a
 * door, plus NoneDateTime and NoneDoor, all kept as strings.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RollCallInformation", IsNullable=false, Namespace="")]
    public class RollCallInformationDto
    {
        /// <summary>
        /// DateTime is a string, not System.DateTime, so the text is passed through as received
        /// with no parsing or formatting here; inside this class the name refers to the property,
        /// not the System type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DateTime")]
        public string DateTime { get; set; }
        public bool ShouldSerializeDateTime()
        {
            return DateTime != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("UserName")]
        public string UserName { get; set; }
        public bool ShouldSerializeUserName()
        {
            return UserName != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Door")]
        public string Door { get; set; }
        public bool ShouldSerializeDoor()
        {
            return Door != null;
        }

        /// <summary>
        /// Like the others, this property is written only when it is not null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NoneDateTime")]
        public string NoneDateTime { get; set; }
        public bool ShouldSerializeNoneDateTime()
        {
            return NoneDateTime != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("NoneDoor")]
        public string NoneDoor { get; set; }
        public bool ShouldSerializeNoneDoor()
        {
            return NoneDoor != null;
        }
    }
}
