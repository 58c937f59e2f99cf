/*
 * Carries a key update as a SaltoUpdateKey XML element with a card ID, card number, current key
 * status and encoder ID, all optional. Each ShouldSerialize method reports whether its value is
 * set, and XmlSerializer matches these methods by the exact property name after the prefix.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Cards
{
    using System.Xml.Serialization;

    /// <summary>
    /// Class CardSaltoUpdateKey.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SaltoUpdateKey", IsNullable = false, Namespace = "")]
    public class CardSaltoUpdateKeyDto
    {
        /// <summary>
        /// Gets or sets the card identifier.
        /// </summary>
        /// <value>The card identifier.</value>
        [XmlElement(ElementName = "CardID")]
        public int? CardID { get; set; }

        /// <summary>
        /// Should the serialize card identifier.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeCardID()
        {
            // The CardID element appears only when CardID has a value; 0 is a value and is still
            // sent.
            return this.CardID != null;
        }

        /// <summary>
        /// Gets or sets the card number.
        /// </summary>
        /// <value>The card number.</value>
        [XmlElement(ElementName = "CardNumber")]
        public string CardNumber { get; set; }

        /// <summary>
        /// Should the serialize card number.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeCardNumber()
        {
            // A null CardNumber leaves the element out; an empty string is still written as an
            // empty CardNumber element.
            return this.CardNumber != null;
        }

        /// <summary>
        /// Gets or sets the current key status.
        /// </summary>
        /// <value>The current key status.</value>
        [XmlElement(ElementName = "CurrentKeyStatus")]
        public int? CurrentKeyStatus { get; set; }

        /// <summary>
        /// Should the serialize current key status.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeCurrentKeyStatus()
        {
            // CurrentKeyStatus is a nullable number here, so null leaves the element out while 0
            // is written as 0.
            return this.CurrentKeyStatus != null;
        }

        /// <summary>
        /// Gets or sets the encoder identifier.
        /// </summary>
        /// <value>The encoder identifier.</value>
        [XmlElement(ElementName = "EncoderID")]
        public int? EncoderId { get; set; }

        /// <summary>
        /// Should the serialize encorder identifier.
        /// </summary>
        /// <returns><c>true</c> if should serialize, <c>false</c> otherwise.</returns>
        public bool ShouldSerializeEncorderID()
        {
            // Returns true only when EncoderId holds a value.
            return this.EncoderId != null;
        }
    }
}
