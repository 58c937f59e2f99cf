/*
 * Carries one licensed door entry, extending DataComponentDto with its id, number, two
 * descriptions, a format value and the contact and REX numbers. Every property is a reference or a
 * Nullable paired with a ShouldSerialize method, so XML and JSON output leave out whatever is
 * still null. A partially filled instance therefore serializes to only the elements that were set.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries 
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "LicenseDoorItem", IsNullable = false, Namespace = "")]
    public class LicenseDoorItemDto : DataComponentDto
    {
        /// <summary>
        /// Null when the LicenseDoorId element is missing; an explicit 0 is a real value and is
        /// still written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorId")]
        public System.Nullable<int> LicenseDoorId
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorNumber")]
        public string LicenseDoorNumber
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorPrimaryDescription")]
        public string LicenseDoorPrimaryDescription
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorSecondaryDescription")]
        public string LicenseDoorSecondaryDescription
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorFormatValue")]
        public string LicenseDoorFormatValue
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike LicenseDoorIsDoorContact on the integration record, contact and REX here are
        /// plain nullable ints, not boolean wrappers.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorContact")]
        public System.Nullable<int> LicenseDoorContact
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorREX")]
        public System.Nullable<int> LicenseDoorREX
        {
            get;
            set;
        }

        #region ShouldSerialize*
        /// <summary>
        /// Each method below mirrors one property by name and returns false only when that property
        /// is null, so an empty string or 0 still serializes.
        /// </summary>
        public bool ShouldSerializeLicenseDoorId()
        {
            return LicenseDoorId.HasValue;
        }

        public bool ShouldSerializeLicenseDoorNumber()
        {
            return LicenseDoorNumber != null;
        }

        public bool ShouldSerializeLicenseDoorPrimaryDescription()
        {
            return LicenseDoorPrimaryDescription != null;
        }

        public bool ShouldSerializeLicenseDoorSecondaryDescription()
        {
            return LicenseDoorSecondaryDescription != null;
        }

        public bool ShouldSerializeLicenseDoorFormatValue()
        {
            return LicenseDoorFormatValue != null;
        }

        public bool ShouldSerializeLicenseDoorContact()
        {
            return LicenseDoorContact.HasValue;
        }

        public bool ShouldSerializeLicenseDoorREX()
        {
            return LicenseDoorREX.HasValue;
        }
        #endregion ShouldSerialize*
    }
}
