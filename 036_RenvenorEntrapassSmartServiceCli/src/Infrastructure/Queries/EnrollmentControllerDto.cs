/*
 * XML body for an enrollment controller, extending DataComponentDto and posted by
 * CreateFromEnrollmentListCommandQuery. Every string property has a matching ShouldSerialize
 * method, which XmlSerializer consults so that a null string produces no element. The three Int32
 * ids have no such method and are always written. Two parallel groups of description, contact and
 * exit-reader fields sit side by side, one plain and one prefixed with Second.
 */
using System;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Namespace = "" keeps the root unqualified, so the body's top element is a bare
    /// EnrollmentController.
    /// </summary>
    [XmlRoot(ElementName = "EnrollmentController", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class EnrollmentControllerDto : DataComponentDto
	{
        [XmlElement(ElementName = "MACAddress")]
        public String MACAddress { get; set; }
        /// <summary>
        /// Returning false for null drops the MACAddress element, while an empty string still
        /// returns true and is written as an empty element.
        /// </summary>
        public bool ShouldSerializeMACAddress() => MACAddress != null;

        /// <summary>
        /// Int32 is a value type with no ShouldSerialize partner, so an unset GatewayId is still
        /// sent as 0; ClusterId and SiteId below behave the same way.
        /// </summary>
        [XmlElement(ElementName = "GatewayId")]
        public Int32 GatewayId { get; set; }

        [XmlElement(ElementName = "ClusterId")]
        public Int32 ClusterId { get; set; }

        [XmlElement(ElementName = "SiteId")]
        public Int32 SiteId { get; set; }

        /// <summary>
        /// From here on, every property is a string with its own null check, so a caller sets only
        /// the fields it wants sent and leaves the rest null.
        /// </summary>
        [XmlElement(ElementName = "NewSiteConnectionType")]
        public String NewSiteConnectionType { get; set; }
        public bool ShouldSerializeNewSiteConnectionType() => NewSiteConnectionType != null;

        [XmlElement(ElementName = "SiteConnectionDescription1")]
        public String SiteConnectionDescription1 { get; set; }
        public bool ShouldSerializeSiteConnectionDescription1() => SiteConnectionDescription1 != null;

        [XmlElement(ElementName = "SiteConnectionDescription2")]
        public String SiteConnectionDescription2 { get; set; }
        public bool ShouldSerializeSiteConnectionDescription2() => SiteConnectionDescription2 != null;

        [XmlElement(ElementName = "ReaderDriverName")]
        public String ReaderDriverName { get; set; }
        public bool ShouldSerializeReaderDriverName() => ReaderDriverName != null;

        [XmlElement(ElementName = "Description1")]
        public String Description1 { get; set; }
        public bool ShouldSerializeDescription1() => Description1 != null;

        [XmlElement(ElementName = "Description2")]
        public String Description2 { get; set; }
        public bool ShouldSerializeDescription2() => Description2 != null;

        [XmlElement(ElementName = "DoorContact")]
        public String DoorContact { get; set; }
        public bool ShouldSerializeDoorContact() => DoorContact != null;

        [XmlElement(ElementName = "RexContact")]
        public String RexContact { get; set; }
        public bool ShouldSerializeRexContact() => RexContact != null;

        [XmlElement(ElementName = "EnableExitReader")]
        public String EnableExitReader { get; set; }
        public bool ShouldSerializeEnableExitReader() => EnableExitReader != null;

        [XmlElement(ElementName = "BillingZipId")]
        public String BillingZipId { get; set; }
        public bool ShouldSerializeBillingZipId() => BillingZipId != null;

        /// <summary>
        /// The Second-prefixed fields repeat Description1, Description2, DoorContact, RexContact
        /// and EnableExitReader under their own element names and follow the same omit-on-null
        /// rule.
        /// </summary>
        [XmlElement(ElementName = "SecondDescription1")]
        public String SecondDescription1 { get; set; }
        public bool ShouldSerializeSecondDescription1() => SecondDescription1 != null;

        [XmlElement(ElementName = "SecondDescription2")]
        public String SecondDescription2 { get; set; }
        public bool ShouldSerializeSecondDescription2() => SecondDescription2 != null;

        [XmlElement(ElementName = "SecondDoorContact")]
        public String SecondDoorContact { get; set; }
        public bool ShouldSerializeSecondDoorContact() => SecondDoorContact != null;

        [XmlElement(ElementName = "SecondRexContact")]
        public String SecondRexContact { get; set; }
        public bool ShouldSerializeSecondRexContact() => SecondRexContact != null;

        [XmlElement(ElementName = "SecondEnableExitReader")]
        public String SecondEnableExitReader { get; set; }
        public bool ShouldSerializeSecondEnableExitReader() => SecondEnableExitReader != null;
	}
}
