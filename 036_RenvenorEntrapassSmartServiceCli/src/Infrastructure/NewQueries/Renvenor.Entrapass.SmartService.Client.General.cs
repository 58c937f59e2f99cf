/*
 * Defines XmlSerializer classes for reading and writing service XML, all in the empty namespace.
 * HIDMobileAccessDto is the outer container. It holds HIDUserInformationDto, which nests a user
 * record and three list classes. Each list class wraps an array whose items appear as repeated
 * sibling elements. FriendlyErrorCodeTextDto stands apart and uses ShouldSerialize methods so that
 * unset members are left out when it is written.
 */
using System.Xml;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries
{
    /// <summary>
    /// Maps the FriendlyErrorCodeText root element. XmlSerializer finds the four ShouldSerialize
    /// methods below by their naming convention and consults them before writing each matching
    /// property.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("FriendlyErrorCodeText", Namespace = "", IsNullable = false)]
    public class FriendlyErrorCodeTextDto
    {
        [System.Xml.Serialization.XmlElementAttribute("ErrorSmartlinkCode")]
        public string ErrorSmartlinkCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FirstLanguageErrorDescription")]
        public string FirstLanguageErrorDescription { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SecondLanguageErrorDescription")]
        public string SecondLanguageErrorDescription { get; set; }

        /// <summary>
        /// Nullable, so an element that is absent on read leaves the property null instead of
        /// forcing a value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorVisible")]
        public BooleanXmlSerializable? ErrorVisible { get; set; }

        /// <summary>
        /// Returning false tells XmlSerializer to skip the element. For example, a null code
        /// produces no ErrorSmartlinkCode element at all, rather than an empty one.
        /// </summary>
        public bool ShouldSerializeErrorSmartlinkCode()
        {
            return ErrorSmartlinkCode != null;
        }

        public bool ShouldSerializeFirstLanguageErrorDescription()
        {
            return FirstLanguageErrorDescription != null;
        }

        public bool ShouldSerializeSecondLanguageErrorDescription()
        {
            return SecondLanguageErrorDescription != null;
        }

        /// <summary>
        /// For the nullable property, HasValue decides the outcome: when it is null, the
        /// ErrorVisible element is omitted from the output.
        /// </summary>
        public bool ShouldSerializeErrorVisible()
        {
            return ErrorVisible.HasValue;
        }
    }

    /// <summary>
    /// Four plain string elements. The same class is used both as an item of
    /// CredentialContainerListDto and as a child of MobileCredentialDto.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("CredentialContainer", Namespace = "", IsNullable = false)]
    public class CredentialContainerDto
    {
        [System.Xml.Serialization.XmlElementAttribute("ID")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Status")]
        public string Status { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Manufacturer")]
        public string Manufacturer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Model")]
        public string Model { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("CredentialContainerList", Namespace = "", IsNullable = false)]
    public class CredentialContainerListDto
    {
        /// <summary>
        /// XmlElement on an array makes each item its own CredentialContainer element directly
        /// inside CredentialContainerList, with no extra wrapper element between them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CredentialContainer", IsNullable = false, Namespace = "")]
        public CredentialContainerDto[] Items { get; set; }
    }

    /// <summary>
    /// Has no XmlRoot attribute, so if it is serialized as a root, XmlSerializer names the element
    /// after the class itself.
    /// </summary>
    public class HIDMobileAccessDto
    {
        [System.Xml.Serialization.XmlElementAttribute("PartNumberList")]
        public PartNumberListDto PartNumberList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("HIDUserInformation")]
        public HIDUserInformationDto HIDUserInformation { get; set; }
    }

    /// <summary>
    /// Groups the user record with three nested lists. Each list member produces a list element
    /// that holds repeated item elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("HIDUserInformation", Namespace = "", IsNullable = false)]
    public class HIDUserInformationDto
    {
        [System.Xml.Serialization.XmlElementAttribute("UserInfo")]
        public UserInfoDto UserInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UserInvitationList")]
        public UserInvitationListDto UserInvitationList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CredentialContainerList")]
        public CredentialContainerListDto CredentialContainerList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MobileCredentialList")]
        public MobileCredentialListDto MobileCredentialList { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("MobileCredential", Namespace = "", IsNullable = false)]
    public class MobileCredentialDto
    {
        [System.Xml.Serialization.XmlElementAttribute("ID")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FormattedCardNumber")]
        public string FormattedCardNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PartNumberName")]
        public string PartNumberName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Status")]
        public string Status { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ReferenceCardNumber")]
        public string ReferenceCardNumber { get; set; }

        /// <summary>
        /// Embeds a full CredentialContainerDto as a child element, using the same mapping as the
        /// container list items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CredentialContainer")]
        public CredentialContainerDto CredentialContainer { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("MobileCredentialList", Namespace = "", IsNullable = false)]
    public class MobileCredentialListDto
    {
        /// <summary>
        /// Items are written as repeated MobileCredential elements directly under
        /// MobileCredentialList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MobileCredential", IsNullable = false, Namespace = "")]
        public MobileCredentialDto[] Items { get; set; }
    }

    /// <summary>
    /// All members are strings, so values are read and written as text with no type conversion.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("UserInfo", Namespace = "", IsNullable = false)]
    public class UserInfoDto
    {
        [System.Xml.Serialization.XmlElementAttribute("ID")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ExternalID")]
        public string ExternalId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FamilyName")]
        public string FamilyName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("GivenName")]
        public string GivenName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Email")]
        public string Email { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Status")]
        public string Status { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("UserInvitation", Namespace = "", IsNullable = false)]
    public class UserInvitationDto
    {
        /// <summary>
        /// Named ID here, while sibling classes use Id, so code that reads invitations must use
        /// this spelling.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ID")]
        public string ID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InvitationCode")]
        public string InvitationCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Status")]
        public string Status { get; set; }

        /// <summary>
        /// Sent and ExpirationDate are kept as raw strings, so any date parsing is left to the
        /// caller.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Sent")]
        public string Sent { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ExpirationDate")]
        public string ExpirationDate { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("UserInvitationList", Namespace = "", IsNullable = false)]
    public class UserInvitationListDto
    {
        /// <summary>
        /// Items are written as repeated UserInvitation elements directly under UserInvitationList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UserInvitation", IsNullable = false, Namespace = "")]
        public UserInvitationDto[] Items { get; set; }
    }
}
