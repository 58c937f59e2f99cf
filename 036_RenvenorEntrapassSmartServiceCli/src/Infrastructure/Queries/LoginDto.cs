/*
 * Login request body under a Login root that extends DataComponentDto. Every field, the flag-like
 * ones included, is carried as text, and null strings are left out of the output.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Login", IsNullable = false, Namespace = "")]
    public class LoginDto : DataComponentDto
    {
        [XmlElement(ElementName = "UserName")]
        public string UserName { get; set; }

        [XmlElement(ElementName = "Password")]
        public string Password { get; set; }

        [XmlElement(ElementName = "SourceID")]
        public string SourceID { get; set; }

        [XmlElement(ElementName = "Encrypted")]
        public string Encrypted { get; set; }

        /// <summary>
        /// An XmlElement with no ElementName uses the property name as the element name. Renaming
        /// ByPassLanguageCode, or any property below it, changes what the server receives.
        /// </summary>
        [XmlElement()]
        public string ByPassLanguageCode { get; set; }

        [XmlElement()]
        public string LocalDateTime { get; set; }

        [XmlElement()]
        public string LoginOnResume { get; set; }

        [XmlElement()]
        public string NoMessage { get; set; }

        [XmlElement()]
        public string ConnectedProgram { get; set; }

        [XmlElement()]
        public string OperatorLoginKey { get; set; }

        [XmlElement()]
        public string DateFormat { get; set; }

        [XmlElement()]
        public string TimeFormat { get; set; }

        [XmlElement()]
        public string EncryptedLoginInfo { get; set; }

    }
}
