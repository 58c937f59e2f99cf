using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// The operator who logged in, with the session key of the login.
    /// </summary>
    [XmlRoot("Operator")]
    public class OperatorDTO : IRestResponse
    {
        [XmlElement("SessionKey")]
        public string SessionKey { get; set; }

        [XmlElement("OperatorID")]
        public string OperatorID { get; set; }

        [XmlElement("UserName")]
        public string UserName { get; set; }

        [XmlElement("OperatorName")]
        public string OperatorName { get; set; }

        [XmlElement("LanguageCode")]
        public string LanguageCode { get; set; }
    }

    [XmlRoot("OperatorInfo")]
    public class OperatorInfoDTO : DataComponentDTO
    {
        [XmlElement("OperatorID")]
        public string OperatorId { get; set; }

        [XmlElement("OperatorPassword")]
        public string OperatorPassword { get; set; }
    }

    [XmlRoot("AccountSettings")]
    public class AccountSettingsDTO : IRestResponse
    {
        public string AccountId { get; set; }
        public string Languagecode { get; set; }
        public string IsHattrix { get; set; }
    }

    [XmlRoot("OperatorSpaces")]
    public class OperatorSpacesDTO : IRestResponse
    {
    }
}
