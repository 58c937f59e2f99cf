/*
 * Carries one relay's settings as XML for the service, on top of the fields it inherits from
 * DataComponentDto. Every optional property is paired with a ShouldSerialize method. XmlSerializer
 * calls that method by naming convention before writing the element, and a false result drops the
 * element, so a null value is left out of the document rather than written. On reading, an element
 * that is absent leaves its property null. KTType has no such method and is always written.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The root element is named Relay with an empty namespace, so a document this type produces or
    /// reads has Relay at the top with no namespace declaration.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Relay", IsNullable=false, Namespace="")]
    public class RelayDto: DataComponentDto
    {
        /// <summary>
        /// The check is HasValue, so a value of 0 is still written; only null is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ParentId")]
        public System.Nullable<int> ParentId { get; set; }
        public bool ShouldSerializeParentId()
        {
            return this.ParentId.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("ActivationPeriod")]
        public System.Nullable<int> ActivationPeriod { get; set; }
        public bool ShouldSerializeActivationPeriod()
        {
            return this.ActivationPeriod.HasValue;
        }

        /// <summary>
        /// Strings are checked for null only, so an empty string is still written as an empty
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Comment")]
        public string Comment { get; set; }
        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }

        /// <summary>
        /// BooleanXmlSerializable is wrapped in Nullable, so it is a value type; null leaves the
        /// flag out entirely, whatever value the type would otherwise write.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Define")]
        public System.Nullable<BooleanXmlSerializable> Define { get; set; }
        public bool ShouldSerializeDefine()
        {
            return this.Define.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("FkDeactivateSchedule")]
        public System.Nullable<int> FkDeactivateSchedule { get; set; }
        public bool ShouldSerializeFkDeactivateSchedule()
        {
            return this.FkDeactivateSchedule.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKDeactivateScheduleAllowExtended")]
        public System.Nullable<BooleanXmlSerializable> FKDeactivateScheduleAllowExtended { get; set; }
        public bool ShouldSerializeFKDeactivateScheduleAllowExtended()
        {
            return this.FKDeactivateScheduleAllowExtended.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("FkEnergizeSchedule")]
        public System.Nullable<int> FkEnergizeSchedule { get; set; }
        public bool ShouldSerializeFkEnergizeSchedule()
        {
            return this.FkEnergizeSchedule.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("FKEnergizeScheduleAllowExtended")]
        public System.Nullable<BooleanXmlSerializable> FKEnergizeScheduleAllowExtended { get; set; }
        public bool ShouldSerializeFKEnergizeScheduleAllowExtended()
        {
            return this.FKEnergizeScheduleAllowExtended.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("Graphic")]
        public System.Nullable<int> Graphic { get; set; }
        public bool ShouldSerializeGraphic()
        {
            return this.Graphic.HasValue;
        }

        /// <summary>
        /// There is no ShouldSerializeKTType and the property is not nullable, so the element is
        /// written on every serialization, even when the property holds its default value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KTType")]
        public EnumSerializer<Business.Models.KTTypes> KTType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NoExtendedSchedule")]
        public System.Nullable<BooleanXmlSerializable> NoExtendedSchedule { get; set; }
        public bool ShouldSerializeNoExtendedSchedule()
        {
            return this.NoExtendedSchedule.HasValue;
        }

        /// <summary>
        /// OperationMode wraps EnumSerializer in Nullable, so unlike KTType it can be left out when
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("OperationMode")]
        public System.Nullable<EnumSerializer<Business.Models.OperationModes>> OperationMode { get; set; }
        public bool ShouldSerializeOperationMode()
        {
            return this.OperationMode.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("PrimaryName")]
        public string PrimaryName { get; set; }
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("SecondaryName")]
        public string SecondaryName { get; set; }
        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("SIACode")]
        public string SIACode { get; set; }
        public bool ShouldSerializeSIACode()
        {
            return SIACode != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("VideoView")]
        public System.Nullable<int> VideoView { get; set; }
        public bool ShouldSerializeVideoView()
        {
            return this.VideoView.HasValue;
        }
    }
}
