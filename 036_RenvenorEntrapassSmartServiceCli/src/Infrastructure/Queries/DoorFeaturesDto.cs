/*
 * Maps a DoorFeatures XML element for XmlSerializer and adds door-specific fields to those
 * inherited from DeviceFeaturesDto. The nullable flags, the UTValue string and ExternalDoor each
 * have a ShouldSerialize method, so they are written only when set. DoorID, AccessType and
 * DoorReader have no such method here. DoorsFeaturesDto holds these in its Items array, and
 * GetDoorFeaturesCommandQuery returns a single one.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Defines how XmlSerializer should serialize the DoorFeaturesDto object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorFeatures", IsNullable = false, Namespace = "")]
    public class DoorFeaturesDto : DeviceFeaturesDto
    {
        /// <summary>
        /// This is a non-nullable int, so a response without this element leaves it at 0.
        /// </summary>
        [XmlElement(ElementName = "DoorID")]
        public int DoorID { get; set; }

        /// <summary>
        /// BooleanXmlSerializable must be a value type for the nullable form and HasValue to work.
        /// Null here means the element was absent, and ShouldSerializeIsElevatorCab keeps it out
        /// when writing.
        /// </summary>
        [XmlElement(ElementName = "IsElevatorCab")]
        public BooleanXmlSerializable? IsElevatorCab { get; set; }

        [XmlElement(ElementName = "IsTimeAndAttendance")]
        public BooleanXmlSerializable? IsTimeAndAttendance { get; set; }

        [XmlElement(ElementName = "AccessType")]
        public EnumSerializer<DoorTypes> AccessType { get; set; }

        [XmlElement(ElementName = "DoorReader")]
        public EnumSerializer<DoorReaderTypes> DoorReader { get; set; }

        [XmlElement(ElementName = "ExtendedScheduleAllowed")]
        public BooleanXmlSerializable? ExtendedScheduleAllowed { get; set; }

        [XmlElement(ElementName = "UTValue")]
        public string UTValue { get; set; }

        [XmlElement(ElementName = "ExternalDoor")]
        public int? ExternalDoor { get; set; }


        public bool ShouldSerializeIsElevatorCab()
        {
            return IsElevatorCab.HasValue;
        }

        public bool ShouldSerializeIsTimeAndAttendance()
        {
            return IsTimeAndAttendance.HasValue;
        }

        public bool ShouldSerializeExtendedScheduleAllowed()
        {
            return ExtendedScheduleAllowed.HasValue;
        }

        public bool ShouldSerializeUTValue()
        {
            return UTValue != null;
        }

        public bool ShouldSerializeExternalDoor()
        {
            return ExternalDoor.HasValue;
        }
    }
}
