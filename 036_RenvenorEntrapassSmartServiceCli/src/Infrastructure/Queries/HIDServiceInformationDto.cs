/*
 * Maps the HIDServiceInformation XML element returned by the HID mobile-access queries. Each
 * scalar property has a matching ShouldSerialize method, which XmlSerializer calls by naming
 * convention, so properties left null are omitted from the written XML. A partly filled object
 * therefore sends only the fields that were set. Nullable value types and wrapper structs keep an
 * absent element distinct from false or zero.
 */
using System.Xml.Serialization;
using System.Xml.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="HIDServiceInformation", IsNullable=false, Namespace="")]
    public class HIDServiceInformationDto : DataComponentDto
    {
        [XmlElement(ElementName="CardID")]
        public string CardID { get; set; }


        [XmlElement(ElementName="CardNumberAction")]
        public string CardNumberAction { get; set; }


        [XmlElement(ElementName="CardNumberPosition")]
        public int? CardNumberPosition { get; set; }


        [XmlElement(ElementName="CardNumber")]
        public string CardNumber { get; set; }


        /// <summary>
        /// This is a nullable wrapper rather than a bool, so an absent value stays null instead of
        /// defaulting to false, and ShouldSerializeDisplayCardNumber can then leave it out.
        /// </summary>
        [XmlElement(ElementName="DisplayCardNumber")]
        public BooleanXmlSerializable? DisplayCardNumber { get; set; }


        [XmlElement(ElementName="UsingEndDate")]
        public BooleanXmlSerializable? UsingEndDate { get; set; }


        /// <summary>
        /// EndDate is a string, so its format is whatever the service sends; it is not parsed here.
        /// </summary>
        [XmlElement(ElementName="EndDate")]
        public string EndDate { get; set; }


        [XmlElement(ElementName="Trace")]
        public BooleanXmlSerializable? Trace { get; set; }


        [XmlElement(ElementName="CardState")]
        public EnumSerializer<CardNumberStates>? CardState { get; set; }


        [XmlElement(ElementName="CredentialType")]
        public EnumSerializer<CredentialTypes>? CredentialType { get; set; }


        /// <summary>
        /// Held as an XElement, so the user information stays raw XML instead of typed properties;
        /// it has no ShouldSerialize method.
        /// </summary>
        [XmlElement(ElementName="UserInformation")]
        public XElement UserInformation { get; set; }


        [XmlElement(ElementName="ErrorMessage")]
        public string ErrorMessage { get; set; }

        public bool ShouldSerializeCardID()
        {
            return CardID != null;
        }

        public bool ShouldSerializeCardNumberAction()
        {
            return CardNumberAction != null;
        }

        public bool ShouldSerializeCardNumberPosition()
        {
            return CardNumberPosition != null;
        }

        public bool ShouldSerializeCardNumber()
        {
            return CardNumber != null;
        }

        public bool ShouldSerializeDisplayCardNumber()
        {
            return DisplayCardNumber != null;
        }

        public bool ShouldSerializeUsingEndDate()
        {
            return UsingEndDate != null;
        }

        public bool ShouldSerializeEndDate()
        {
            return EndDate != null;
        }

        public bool ShouldSerializeTrace()
        {
            return Trace != null;
        }

        public bool ShouldSerializeCardState()
        {
            return CardState != null;
        }

        public bool ShouldSerializeCredentialType()
        {
            return CredentialType != null;
        }

        public bool ShouldSerializeErrorMessage()
        {
            return ErrorMessage != null;
        }
        /// <summary>
        /// This nested object has no ShouldSerialize method, so XmlSerializer's default handling
        /// applies when it is null.
        /// </summary>
        [XmlElement(ElementName="HIDMobileAccess")]
        public HIDMobileAccessDto HIDMobileAccess { get; set; }
    }
}
