/*
 * Maps the XML CardNumberInfo element to and from an object through XmlSerializer. Each property
 * binds to a child element named explicitly by its XmlElement attribute: a CardID, an unnumbered
 * CardNumber, and seven groups of five numbered slots (card number, display flag, end-date flag,
 * end date, trace flag, card state, credential type). Every member is nullable and has a
 * ShouldSerialize companion that the serializer finds by name, so a null property is left out of
 * the output and a caller can send only the fields it sets. When reading, elements missing from
 * the XML leave their properties null.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// AnonymousType keeps a named schema type from being emitted for this class. XmlRoot lets it
    /// act as the document root CardNumberInfo with no namespace, and with IsNullable false a null
    /// root is not written as xsi:nil.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardNumberInfo", IsNullable = false, Namespace = "")]
    public class CardNumberInfoDto : DataComponentDto
    {
        [XmlElement(ElementName = "CardID")]
        public string CardID { get; set; }
        /// <summary>
        /// XmlSerializer calls this because of the exact pattern "ShouldSerialize" plus the
        /// property name, so renaming either side silently breaks the pairing. CardID is written
        /// only when this returns true; an empty string is not null and still produces an empty
        /// CardID element.
        /// </summary>
        public bool ShouldSerializeCardID()
        {
            return CardID != null;
        }

        /// <summary>
        /// This unnumbered CardNumber is its own element, separate from the five numbered slots
        /// below, and each is set and omitted on its own.
        /// </summary>
        [XmlElement(ElementName = "CardNumber")]
        public string CardNumber { get; set; }
        public bool ShouldSerializeCardNumber()
        {
            return CardNumber != null;
        }

        /// <summary>
        /// CardNumber1 through CardNumber5 are independent slots. Nothing in the class ties slot N
        /// to the Display, UsingEndDate, EndDate, Trace, CardState or CredentialType of the same
        /// index, so callers must keep each index consistent across the groups.
        /// </summary>
        [XmlElement(ElementName = "CardNumber1")]
        public string CardNumber1 { get; set; }
        public bool ShouldSerializeCardNumber1()
        {
            return CardNumber1 != null;
        }

        [XmlElement(ElementName = "CardNumber2")]
        public string CardNumber2 { get; set; }
        public bool ShouldSerializeCardNumber2()
        {
            return CardNumber2 != null;
        }

        [XmlElement(ElementName = "CardNumber3")]
        public string CardNumber3 { get; set; }
        public bool ShouldSerializeCardNumber3()
        {
            return CardNumber3 != null;
        }

        [XmlElement(ElementName = "CardNumber4")]
        public string CardNumber4 { get; set; }
        public bool ShouldSerializeCardNumber4()
        {
            return CardNumber4 != null;
        }

        [XmlElement(ElementName = "CardNumber5")]
        public string CardNumber5 { get; set; }
        public bool ShouldSerializeCardNumber5()
        {
            return CardNumber5 != null;
        }

        /// <summary>
        /// Each display flag is nullable, so null means "not set" and the element is dropped, while
        /// any value held is written, false included.
        /// </summary>
        [XmlElement(ElementName = "DisplayCardNumber1")]
        public BooleanXmlSerializable? DisplayCardNumber1 { get; set; }
        public bool ShouldSerializeDisplayCardNumber1()
        {
            return DisplayCardNumber1 != null;
        }

        [XmlElement(ElementName = "DisplayCardNumber2")]
        public BooleanXmlSerializable? DisplayCardNumber2 { get; set; }
        public bool ShouldSerializeDisplayCardNumber2()
        {
            return DisplayCardNumber2 != null;
        }

        [XmlElement(ElementName = "DisplayCardNumber3")]
        public BooleanXmlSerializable? DisplayCardNumber3 { get; set; }
        public bool ShouldSerializeDisplayCardNumber3()
        {
            return DisplayCardNumber3 != null;
        }

        [XmlElement(ElementName = "DisplayCardNumber4")]
        public BooleanXmlSerializable? DisplayCardNumber4 { get; set; }
        public bool ShouldSerializeDisplayCardNumber4()
        {
            return DisplayCardNumber4 != null;
        }

        [XmlElement(ElementName = "DisplayCardNumber5")]
        public BooleanXmlSerializable? DisplayCardNumber5 { get; set; }
        public bool ShouldSerializeDisplayCardNumber5()
        {
            return DisplayCardNumber5 != null;
        }

        /// <summary>
        /// The UsingEndDate flags follow the same null-means-omitted rule, one per slot, with no
        /// check that EndDate of the same index is also present.
        /// </summary>
        [XmlElement(ElementName = "UsingEndDate1")]
        public BooleanXmlSerializable? UsingEndDate1 { get; set; }
        public bool ShouldSerializeUsingEndDate1()
        {
            return UsingEndDate1 != null;
        }

        [XmlElement(ElementName = "UsingEndDate2")]
        public BooleanXmlSerializable? UsingEndDate2 { get; set; }
        public bool ShouldSerializeUsingEndDate2()
        {
            return UsingEndDate2 != null;
        }

        [XmlElement(ElementName = "UsingEndDate3")]
        public BooleanXmlSerializable? UsingEndDate3 { get; set; }
        public bool ShouldSerializeUsingEndDate3()
        {
            return UsingEndDate3 != null;
        }

        [XmlElement(ElementName = "UsingEndDate4")]
        public BooleanXmlSerializable? UsingEndDate4 { get; set; }
        public bool ShouldSerializeUsingEndDate4()
        {
            return UsingEndDate4 != null;
        }

        [XmlElement(ElementName = "UsingEndDate5")]
        public BooleanXmlSerializable? UsingEndDate5 { get; set; }
        public bool ShouldSerializeUsingEndDate5()
        {
            return UsingEndDate5 != null;
        }

        /// <summary>
        /// End dates are kept as raw strings. No date parsing happens here, so whatever text the
        /// server sends or the caller sets passes through unchanged, and any format checks are left
        /// to other code.
        /// </summary>
        [XmlElement(ElementName = "EndDate1")]
        public string EndDate1 { get; set; }
        public bool ShouldSerializeEndDate1()
        {
            return EndDate1 != null;
        }

        [XmlElement(ElementName = "EndDate2")]
        public string EndDate2 { get; set; }
        public bool ShouldSerializeEndDate2()
        {
            return EndDate2 != null;
        }

        [XmlElement(ElementName = "EndDate3")]
        public string EndDate3 { get; set; }
        public bool ShouldSerializeEndDate3()
        {
            return EndDate3 != null;
        }

        [XmlElement(ElementName = "EndDate4")]
        public string EndDate4 { get; set; }
        public bool ShouldSerializeEndDate4()
        {
            return EndDate4 != null;
        }

        [XmlElement(ElementName = "EndDate5")]
        public string EndDate5 { get; set; }
        public bool ShouldSerializeEndDate5()
        {
            return EndDate5 != null;
        }

        /// <summary>
        /// Trace flags, one per slot, are written only when non-null, like the other
        /// BooleanXmlSerializable members.
        /// </summary>
        [XmlElement(ElementName = "Trace1")]
        public BooleanXmlSerializable? Trace1 { get; set; }
        public bool ShouldSerializeTrace1()
        {
            return Trace1 != null;
        }

        [XmlElement(ElementName = "Trace2")]
        public BooleanXmlSerializable? Trace2 { get; set; }
        public bool ShouldSerializeTrace2()
        {
            return Trace2 != null;
        }

        [XmlElement(ElementName = "Trace3")]
        public BooleanXmlSerializable? Trace3 { get; set; }
        public bool ShouldSerializeTrace3()
        {
            return Trace3 != null;
        }

        [XmlElement(ElementName = "Trace4")]
        public BooleanXmlSerializable? Trace4 { get; set; }
        public bool ShouldSerializeTrace4()
        {
            return Trace4 != null;
        }

        [XmlElement(ElementName = "Trace5")]
        public BooleanXmlSerializable? Trace5 { get; set; }
        public bool ShouldSerializeTrace5()
        {
            return Trace5 != null;
        }

        /// <summary>
        /// Card states are wrapped in EnumSerializer over CardNumberStates, and that wrapper does
        /// the conversion between element text and the enum. A null slot is left out of the XML
        /// entirely.
        /// </summary>
        [XmlElement(ElementName = "CardState1")]
        public EnumSerializer<CardNumberStates>? CardState1 { get; set; }
        public bool ShouldSerializeCardState1()
        {
            return CardState1 != null;
        }

        [XmlElement(ElementName = "CardState2")]
        public EnumSerializer<CardNumberStates>? CardState2 { get; set; }
        public bool ShouldSerializeCardState2()
        {
            return CardState2 != null;
        }

        [XmlElement(ElementName = "CardState3")]
        public EnumSerializer<CardNumberStates>? CardState3 { get; set; }
        public bool ShouldSerializeCardState3()
        {
            return CardState3 != null;
        }

        [XmlElement(ElementName = "CardState4")]
        public EnumSerializer<CardNumberStates>? CardState4 { get; set; }
        public bool ShouldSerializeCardState4()
        {
            return CardState4 != null;
        }

        [XmlElement(ElementName = "CardState5")]
        public EnumSerializer<CardNumberStates>? CardState5 { get; set; }
        public bool ShouldSerializeCardState5()
        {
            return CardState5 != null;
        }

        /// <summary>
        /// CardRelatedInfoDto re-declares these five credential types under the same names and
        /// element names, so changes here may need the same change there.
        /// </summary>
        [XmlElement(ElementName = "CredentialType1")]
        public EnumSerializer<CredentialTypes>? CredentialType1 { get; set; }
        public bool ShouldSerializeCredentialType1()
        {
            return CredentialType1 != null;
        }

        [XmlElement(ElementName = "CredentialType2")]
        public EnumSerializer<CredentialTypes>? CredentialType2 { get; set; }
        public bool ShouldSerializeCredentialType2()
        {
            return CredentialType2 != null;
        }

        [XmlElement(ElementName = "CredentialType3")]
        public EnumSerializer<CredentialTypes>? CredentialType3 { get; set; }
        public bool ShouldSerializeCredentialType3()
        {
            return CredentialType3 != null;
        }

        [XmlElement(ElementName = "CredentialType4")]
        public EnumSerializer<CredentialTypes>? CredentialType4 { get; set; }
        public bool ShouldSerializeCredentialType4()
        {
            return CredentialType4 != null;
        }

        [XmlElement(ElementName = "CredentialType5")]
        public EnumSerializer<CredentialTypes>? CredentialType5 { get; set; }
        public bool ShouldSerializeCredentialType5()
        {
            return CredentialType5 != null;
        }

    }
}
