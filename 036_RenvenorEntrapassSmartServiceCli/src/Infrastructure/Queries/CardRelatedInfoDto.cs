/*
 * Extends the CardNumberInfo mapping for the CardRelatedInfo root element. It inherits every
 * card-number slot and adds transaction history, badge and print state, picture metadata and a
 * thumbnail string. As in the base class, each optional scalar member has a ShouldSerialize
 * companion so null values stay out of the XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CardRelatedInfo", IsNullable = false, Namespace = "")]
    public class CardRelatedInfoDto : CardNumberInfoDto
    {
        /// <summary>
        /// XmlArray with XmlArrayItem gives a nested shape: a CardTransactions wrapper holding one
        /// CardTransaction element per list entry, each mapped by CardTransactionDto.
        /// </summary>
        [XmlArray(ElementName = "CardTransactions"), XmlArrayItem(ElementName = "CardTransaction")]
        public List<CardTransactionDto> CardTransactions { get; set; }

        /// <summary>
        /// Badging is a nullable int, so an absent element leaves it null rather than 0. Text in
        /// the element that is not an integer makes deserialization fail.
        /// </summary>
        [XmlElement(ElementName = "Badging")]
        public int? Badging { get; set; }
        public bool ShouldSerializeBadging()
        {
            return Badging != null;
        }

        [XmlElement(ElementName = "PrintCardState")]
        public EnumSerializer<PrintCardStateType>? PrintCardState { get; set; }
        public bool ShouldSerializePrintCardState()
        {
            return PrintCardState != null;
        }

        [XmlElement(ElementName = "BadgeCredentialState")]
        public string BadgeCredentialState { get; set; }
        public bool ShouldSerializeBadgeCredentialState()
        {
            return BadgeCredentialState != null;
        }

        [XmlElement(ElementName = "BadgeCanBeRequested")]
        public BooleanXmlSerializable? BadgeCanBeRequested { get; set; }
        public bool ShouldSerializeBadgeCanBeRequested()
        {
            return BadgeCanBeRequested != null;
        }

        [XmlElement(ElementName = "BadgeNeedToBeActivate")]
        public BooleanXmlSerializable? BadgeNeedToBeActivate { get; set; }
        public bool ShouldSerializeBadgeNeedToBeActivate()
        {
            return BadgeNeedToBeActivate != null;
        }

        /// <summary>
        /// PictureType, PictureVersion and PictureLength are all strings, so PictureLength is not
        /// checked or converted as a number in this class.
        /// </summary>
        [XmlElement(ElementName = "PictureType")]
        public string PictureType { get; set; }
        public bool ShouldSerializePictureType()
        {
            return PictureType != null;
        }

        [XmlElement(ElementName = "PictureVersion")]
        public string PictureVersion { get; set; }
        public bool ShouldSerializePictureVersion()
        {
            return PictureVersion != null;
        }

        [XmlElement(ElementName = "PictureLength")]
        public string PictureLength { get; set; }
        public bool ShouldSerializePictureLength()
        {
            return PictureLength != null;
        }

        /// <summary>
        /// These five re-declare the same property and element names as CardNumberInfoDto, hiding
        /// the inherited ones. Code that holds the object as a CardNumberInfoDto reads and writes
        /// the base copies, not these.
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

        /// <summary>
        /// The thumbnail is held as text exactly as received or set; no decoding is done here.
        /// </summary>
        [XmlElement(ElementName = "CardThumbnail")]
        public string CardThumbnail { get; set; }
        public bool ShouldSerializeCardThumbnail()
        {
            return CardThumbnail != null;
        }

    }
}
