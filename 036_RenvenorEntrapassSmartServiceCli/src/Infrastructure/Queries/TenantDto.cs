/*
 * Mirrors one Tenant XML record for XmlSerializer: ids, code, card numbers, dates, phone numbers,
 * language, profile, and a set of on/off flags and schedule settings. Every property declared here
 * is optional, either an int?, a string or a nullable wrapper, and each has a matching
 * ShouldSerialize method that returns true only when a value is present. A tenant can therefore be
 * built with just the fields a caller wants to send, and anything left null is left out of the
 * XML. UpdateTenantCommandQuery passes an instance of this class to PutXml.
 */
using System.Xml.Serialization;

using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Tenant", IsNullable = false, Namespace = "")]
    public class TenantDto : DataComponentDto
    {
        /// <summary>
        /// Because this is an int?, an unset group or tenant id is omitted from the XML instead of
        /// being written as 0, and a missing element on read leaves it null.
        /// </summary>
        [XmlElement(ElementName = "TenantGroupID")]
        public int? TenantGroupID { get; set; }

        [XmlElement(ElementName = "TenantID")]
        public int? TenantID { get; set; }

        /// <summary>
        /// This is free text with no length or format check here, even though TenantGroupDto
        /// carries TenantCodeLength and TenantPinLength.
        /// </summary>
        [XmlElement(ElementName = "TenantName")]
        public string TenantName { get; set; }

        [XmlElement(ElementName = "TenantCode")]
        public string TenantCode { get; set; }

        [XmlElement(ElementName = "TenantPosition")]
        public int? TenantPosition { get; set; }

        [XmlElement(ElementName = "TenantScheduleID")]
        public int? TenantScheduleID { get; set; }

        /// <summary>
        /// The ? makes this flag optional: null means it was not given, which is distinct from a
        /// false value, and its ShouldSerialize method checks HasValue.
        /// </summary>
        [XmlElement(ElementName = "TenantScheduleAllowExtended")]
        public BooleanXmlSerializable? TenantScheduleAllowExtended { get; set; }

        /// <summary>
        /// Nip is held as a string, so whatever text is set, leading zeros included, is kept as it
        /// is.
        /// </summary>
        [XmlElement(ElementName = "Nip")]
        public string Nip { get; set; }

        /// <summary>
        /// The card-number strings and the int? IntegrationCard and InterfaceCard fields are
        /// separate properties, and each is written or skipped on its own.
        /// </summary>
        [XmlElement(ElementName = "InterfaceCardNumber")]
        public string InterfaceCardNumber { get; set; }

        [XmlElement(ElementName = "IntegrationCardNumber")]
        public string IntegrationCardNumber { get; set; }

        [XmlElement(ElementName = "IntegrationCard")]
        public int? IntegrationCard { get; set; }

        [XmlElement(ElementName = "InterfaceCard")]
        public int? InterfaceCard { get; set; }

        /// <summary>
        /// StartDate and EndDate are plain strings. Nothing here parses or checks them, so the text
        /// goes out exactly as it was set.
        /// </summary>
        [XmlElement(ElementName = "StartDate")]
        public string StartDate { get; set; }

        /// <summary>
        /// Nothing in this class ties UseEndDate to EndDate, so either can be sent without the
        /// other.
        /// </summary>
        [XmlElement(ElementName = "UseEndDate")]
        public BooleanXmlSerializable? UseEndDate { get; set; }

        [XmlElement(ElementName = "EndDate")]
        public string EndDate { get; set; }

        [XmlElement(ElementName = "FirstPhoneNumber")]
        public string FirstPhoneNumber { get; set; }

        [XmlElement(ElementName = "SecondPhoneNumber")]
        public string SecondPhoneNumber { get; set; }

        [XmlElement(ElementName = "TenantLanguage")]
        public string TenantLanguage { get; set; }

        /// <summary>
        /// TenantProfile follows the same pattern: it is optional and written only when its
        /// HasValue check is true.
        /// </summary>
        [XmlElement(ElementName = "TenantProfile")]
        public EnumSerializer<TenantProfiles>? TenantProfile { get; set; }

        [XmlElement(ElementName = "TenantState")]
        public BooleanXmlSerializable? TenantState { get; set; }

        [XmlElement(ElementName = "Trace")]
        public BooleanXmlSerializable? Trace { get; set; }

        [XmlElement(ElementName = "ExtendedAccessDelay")]
        public BooleanXmlSerializable? ExtendedAccessDelay { get; set; }

        [XmlElement(ElementName = "ExtendedRing")]
        public BooleanXmlSerializable? ExtendedRing { get; set; }

        [XmlElement(ElementName = "HideTenant")]
        public BooleanXmlSerializable? HideTenant { get; set; }

        /// <summary>
        /// DoNotDisturbSchedule, like TenantScheduleID and SecondPhoneSchedule, is an int? followed
        /// by its own nullable AllowExtended flag, and each value and flag is serialized
        /// independently.
        /// </summary>
        [XmlElement(ElementName = "DoNotDisturbSchedule")]
        public int? DoNotDisturbSchedule { get; set; }

        [XmlElement(ElementName = "DndScheduleAllowExtended")]
        public BooleanXmlSerializable? DndScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "DoNotDisturbHideTenant")]
        public BooleanXmlSerializable? DoNotDisturbHideTenant { get; set; }

        [XmlElement(ElementName = "SecondPhoneSchedule")]
        public int? SecondPhoneSchedule { get; set; }

        [XmlElement(ElementName = "SecondPhoneScheduleAllowExtended")]
        public BooleanXmlSerializable? SecondPhoneScheduleAllowExtended { get; set; }

        /// <summary>
        /// Unlike SecondPhoneSchedule above it, this is a string, and it is skipped only when null.
        /// </summary>
        [XmlElement(ElementName = "SecondPhoneOnSchedule")]
        public string SecondPhoneOnSchedule { get; set; }

        [XmlElement(ElementName = "SortListPriority")]
        public BooleanXmlSerializable? SortListPriority { get; set; }

        [XmlElement(ElementName = "WiegandIntegration")]
        public string WiegandIntegration { get; set; }

        [XmlElement(ElementName = "WiegandInterface")]
        public string WiegandInterface { get; set; }

        /// <summary>
        /// XmlSerializer finds each ShouldSerialize method from the name after the prefix and omits
        /// the element when the method returns false. Value-type properties test HasValue and
        /// strings test for null. Example: a TenantDto with only TenantID = 5 and TenantName set
        /// writes just those two elements, plus whatever DataComponentDto writes. Renaming a
        /// property without its method stops the method from being called.
        /// </summary>
        public bool ShouldSerializeTenantGroupID()
        {
            return TenantGroupID.HasValue;
        }

        public bool ShouldSerializeTenantID()
        {
            return TenantID.HasValue;
        }

        public bool ShouldSerializeTenantName()
        {
            return TenantName != null;
        }

        public bool ShouldSerializeTenantCode()
        {
            return TenantCode != null;
        }

        public bool ShouldSerializeTenantPosition()
        {
            return TenantPosition.HasValue;
        }

        public bool ShouldSerializeTenantScheduleID()
        {
            return TenantScheduleID.HasValue;
        }

        public bool ShouldSerializeTenantScheduleAllowExtended()
        {
            return TenantScheduleAllowExtended.HasValue;
        }

        public bool ShouldSerializeNip()
        {
            return Nip != null;
        }

        public bool ShouldSerializeInterfaceCardNumber()
        {
            return InterfaceCardNumber != null;
        }

        public bool ShouldSerializeIntegrationCardNumber()
        {
            return IntegrationCardNumber != null;
        }

        public bool ShouldSerializeIntegrationCard()
        {
            return IntegrationCard.HasValue;
        }

        public bool ShouldSerializeInterfaceCard()
        {
            return InterfaceCard.HasValue;
        }

        public bool ShouldSerializeStartDate()
        {
            return StartDate != null;
        }

        /// <summary>
        /// A UseEndDate holding false still has a value and is written. Only null is skipped, and
        /// the same holds for every flag below.
        /// </summary>
        public bool ShouldSerializeUseEndDate()
        {
            return UseEndDate.HasValue;
        }

        public bool ShouldSerializeEndDate()
        {
            return EndDate != null;
        }

        public bool ShouldSerializeFirstPhoneNumber()
        {
            return FirstPhoneNumber != null;
        }

        public bool ShouldSerializeSecondPhoneNumber()
        {
            return SecondPhoneNumber != null;
        }

        public bool ShouldSerializeTenantLanguage()
        {
            return TenantLanguage != null;
        }

        public bool ShouldSerializeTenantProfile()
        {
            return TenantProfile.HasValue;
        }

        public bool ShouldSerializeTenantState()
        {
            return TenantState.HasValue;
        }

        public bool ShouldSerializeTrace()
        {
            return Trace.HasValue;
        }

        public bool ShouldSerializeExtendedAccessDelay()
        {
            return ExtendedAccessDelay.HasValue;
        }

        public bool ShouldSerializeExtendedRing()
        {
            return ExtendedRing.HasValue;
        }

        public bool ShouldSerializeHideTenant()
        {
            return HideTenant.HasValue;
        }

        public bool ShouldSerializeDoNotDisturbSchedule()
        {
            return DoNotDisturbSchedule.HasValue;
        }

        public bool ShouldSerializeDndScheduleAllowExtended()
        {
            return DndScheduleAllowExtended.HasValue;
        }

        public bool ShouldSerializeDoNotDisturbHideTenant()
        {
            return DoNotDisturbHideTenant.HasValue;
        }

        public bool ShouldSerializeSecondPhoneSchedule()
        {
            return SecondPhoneSchedule.HasValue;
        }

        public bool ShouldSerializeSecondPhoneScheduleAllowExtended()
        {
            return SecondPhoneScheduleAllowExtended.HasValue;
        }

        public bool ShouldSerializeSecondPhoneOnSchedule()
        {
            return SecondPhoneOnSchedule != null;
        }

        public bool ShouldSerializeSortListPriority()
        {
            return SortListPriority.HasValue;
        }

        public bool ShouldSerializeWiegandIntegration()
        {
            return WiegandIntegration != null;
        }

        public bool ShouldSerializeWiegandInterface()
        {
            return WiegandInterface != null;
        }
    }
}
