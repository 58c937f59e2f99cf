/*
 * Carries one door integration record for XML and JSON exchange, adding integration, panel and
 * format fields to what DataComponentDto already holds. Each property is either a reference or a
 * Nullable, and each has a ShouldSerialize method, so a property left null is left out of the
 * output instead of being written empty. Booleans and gateway flags travel inside
 * BooleanXmlSerializable and EnumSerializer wrappers rather than as bare bool or enum values.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The root element is LicenseDoorIntegration with no namespace, and because IsNullable is
    /// false a null instance is not written as a nil root element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "LicenseDoorIntegration", IsNullable = false, Namespace = "")]
    public class LicenseDoorIntegrationDto : DataComponentDto
    {
        /// <summary>
        /// Null means no IntegrationID element was present; ShouldSerializeIntegrationID keeps it
        /// out of the output in that case instead of emitting an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "IntegrationID")]
        public System.Nullable<int> IntegrationID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorPanelDescription")]
        public string LicenseDoorPanelDescription
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorPanelDevice")]
        public string LicenseDoorPanelDevice
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorPanelFormatDescription")]
        public string LicenseDoorPanelFormatDescription
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorPanelFormat")]
        public string LicenseDoorPanelFormat
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorFormatDescription")]
        public string LicenseDoorFormatDescription
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorFormat")]
        public string LicenseDoorFormat
        {
            get;
            set;
        }

        /// <summary>
        /// BooleanXmlSerializable must be a struct since Nullable requires one, so an absent
        /// element stays null and stays distinct from a present false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorIsDoorContact")]
        public System.Nullable<BooleanXmlSerializable> LicenseDoorIsDoorContact
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LicenseDoorIsREX")]
        public System.Nullable<BooleanXmlSerializable> LicenseDoorIsREX
        {
            get;
            set;
        }

        /// <summary>
        /// EnumSerializer over GatewayTypesFlags is likewise a struct, so the property is null when
        /// the element is missing and only then omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "GatewayTypeSupported")]
        public System.Nullable<EnumSerializer<Entrapass.SmartService.Client.Business.Models.GatewayTypesFlags>> GatewayTypeSupported
        {
            get;
            set;
        }

        #region ShouldSerialize*
        /// <summary>
        /// XmlSerializer and Json.NET find a public bool method named ShouldSerialize plus the
        /// property name and skip that property when it returns false; renaming a property without
        /// renaming its method drops the check silently.
        /// </summary>
        public bool ShouldSerializeIntegrationID()
        {
            return IntegrationID.HasValue;
        }

        public bool ShouldSerializeLicenseDoorPanelDescription()
        {
            return LicenseDoorPanelDescription != null;
        }

        public bool ShouldSerializeLicenseDoorPanelDevice()
        {
            return LicenseDoorPanelDevice != null;
        }

        public bool ShouldSerializeLicenseDoorPanelFormatDescription()
        {
            return LicenseDoorPanelFormatDescription != null;
        }

        public bool ShouldSerializeLicenseDoorPanelFormat()
        {
            return LicenseDoorPanelFormat != null;
        }

        public bool ShouldSerializeLicenseDoorFormatDescription()
        {
            return LicenseDoorFormatDescription != null;
        }

        public bool ShouldSerializeLicenseDoorFormat()
        {
            return LicenseDoorFormat != null;
        }

        /// <summary>
        /// Only presence is tested, so a value that is set but false is still written.
        /// </summary>
        public bool ShouldSerializeLicenseDoorIsDoorContact()
        {
            return LicenseDoorIsDoorContact.HasValue;
        }

        public bool ShouldSerializeLicenseDoorIsREX()
        {
            return LicenseDoorIsREX.HasValue;
        }

        public bool ShouldSerializeGatewayTypeSupported()
        {
            return GatewayTypeSupported.HasValue;
        }
        #endregion ShouldSerialize*
    }
}
