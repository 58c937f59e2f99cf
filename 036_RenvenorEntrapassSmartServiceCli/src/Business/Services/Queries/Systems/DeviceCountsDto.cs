/*
 * Maps a DeviceCounts reply for XmlSerializer: an ID, a State read as StateType, a cluster and a
 * site count, and for each device kind a total plus four commissioning counts named NotDone,
 * Requested, Passed and Failed. Every count is int?, so an element absent from the XML leaves
 * null, which callers can tell apart from a reported zero. For example, a reply with DoorCount 3
 * and no DoorCommissioningFailed element gives DoorCount 3 and DoorCommissioningFailed null.
 * Element names must match exactly, including the upper-case DSC prefix.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DeviceCounts", IsNullable = false)]
    public class DeviceCountsDto
    {
        /// <summary>
        /// This is a plain int, unlike the counts, so a missing ID element reads as 0 rather than
        /// null.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        /// <summary>
        /// Parsed into the StateType type from Business.Models rather than kept as text, as the
        /// other DTOs here keep State, so the element text has to be a value StateType can be read
        /// from.
        /// </summary>
        [XmlElement(ElementName = "State")]
        public StateType State { get; set; }

        /// <summary>
        /// The cluster and site totals have no commissioning breakdown, unlike the device kinds
        /// that follow.
        /// </summary>
        [XmlElement(ElementName = "ClusterCount")]
        public int? ClusterCount { get; set; }

        [XmlElement(ElementName = "SiteCount")]
        public int? SiteCount { get; set; }

        [XmlElement(ElementName = "ControllerCount")]
        public int? ControllerCount { get; set; }

        /// <summary>
        /// FailedControllerCount is its own figure, separate from ControllerCommissioningFailed
        /// below; nothing in this class relates the two.
        /// </summary>
        [XmlElement(ElementName = "FailedControllerCount")]
        public int? FailedControllerCount { get; set; }

        /// <summary>
        /// These four counts cover controllers acting as parent and are kept apart from the plain
        /// controller commissioning counts further down.
        /// </summary>
        [XmlElement(ElementName = "ControllerCommissioningAsParentNotDone")]
        public int? ControllerCommissioningAsParentNotDone { get; set; }

        [XmlElement(ElementName = "ControllerCommissioningAsParentRequested")]
        public int? ControllerCommissioningAsParentRequested { get; set; }

        [XmlElement(ElementName = "ControllerCommissioningAsParentPassed")]
        public int? ControllerCommissioningAsParentPassed { get; set; }

        [XmlElement(ElementName = "ControllerCommissioningAsParentFailed")]
        public int? ControllerCommissioningAsParentFailed { get; set; }

        /// <summary>
        /// Same four states as above, for controllers counted without the parent role.
        /// </summary>
        [XmlElement(ElementName = "ControllerCommissioningNotDone")]
        public int? ControllerCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "ControllerCommissioningRequested")]
        public int? ControllerCommissioningRequested { get; set; }

        [XmlElement(ElementName = "ControllerCommissioningPassed")]
        public int? ControllerCommissioningPassed { get; set; }

        [XmlElement(ElementName = "ControllerCommissioningFailed")]
        public int? ControllerCommissioningFailed { get; set; }

        /// <summary>
        /// From here each device kind repeats the pattern of a total followed by NotDone,
        /// Requested, Passed and Failed; no code here checks that the four add up to the total.
        /// </summary>
        [XmlElement(ElementName = "DoorCount")]
        public int? DoorCount { get; set; }

        [XmlElement(ElementName = "DoorCommissioningNotDone")]
        public int? DoorCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "DoorCommissioningRequested")]
        public int? DoorCommissioningRequested { get; set; }

        [XmlElement(ElementName = "DoorCommissioningPassed")]
        public int? DoorCommissioningPassed { get; set; }

        [XmlElement(ElementName = "DoorCommissioningFailed")]
        public int? DoorCommissioningFailed { get; set; }

        /// <summary>
        /// The relay, input, matrix and camera blocks below follow the same layout as the doors.
        /// </summary>
        [XmlElement(ElementName = "RelayCount")]
        public int? RelayCount { get; set; }

        [XmlElement(ElementName = "RelayCommissioningNotDone")]
        public int? RelayCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "RelayCommissioningRequested")]
        public int? RelayCommissioningRequested { get; set; }

        [XmlElement(ElementName = "RelayCommissioningPassed")]
        public int? RelayCommissioningPassed { get; set; }

        [XmlElement(ElementName = "RelayCommissioningFailed")]
        public int? RelayCommissioningFailed { get; set; }

        [XmlElement(ElementName = "InputCount")]
        public int? InputCount { get; set; }

        [XmlElement(ElementName = "InputCommissioningNotDone")]
        public int? InputCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "InputCommissioningRequested")]
        public int? InputCommissioningRequested { get; set; }

        [XmlElement(ElementName = "InputCommissioningPassed")]
        public int? InputCommissioningPassed { get; set; }

        [XmlElement(ElementName = "InputCommissioningFailed")]
        public int? InputCommissioningFailed { get; set; }

        [XmlElement(ElementName = "MatrixCount")]
        public int? MatrixCount { get; set; }

        [XmlElement(ElementName = "MatrixCommissioningNotDone")]
        public int? MatrixCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "MatrixCommissioningRequested")]
        public int? MatrixCommissioningRequested { get; set; }

        [XmlElement(ElementName = "MatrixCommissioningPassed")]
        public int? MatrixCommissioningPassed { get; set; }

        [XmlElement(ElementName = "MatrixCommissioningFailed")]
        public int? MatrixCommissioningFailed { get; set; }

        [XmlElement(ElementName = "CameraCount")]
        public int? CameraCount { get; set; }

        [XmlElement(ElementName = "CameraCommissioningNotDone")]
        public int? CameraCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "CameraCommissioningRequested")]
        public int? CameraCommissioningRequested { get; set; }

        [XmlElement(ElementName = "CameraCommissioningPassed")]
        public int? CameraCommissioningPassed { get; set; }

        [XmlElement(ElementName = "CameraCommissioningFailed")]
        public int? CameraCommissioningFailed { get; set; }

        /// <summary>
        /// Property names use Dsc while the XML names keep DSC. The attribute, not the property
        /// name, decides which element is read, so renaming a property is harmless but changing
        /// ElementName stops the field from being filled.
        /// </summary>
        [XmlElement(ElementName = "DSCPartitionCount")]
        public int? DscPartitionCount { get; set; }

        [XmlElement(ElementName = "DSCPartitionCommissioningNotDone")]
        public int? DscPartitionCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "DSCPartitionCommissioningRequested")]
        public int? DscPartitionCommissioningRequested { get; set; }

        [XmlElement(ElementName = "DSCPartitionCommissioningPassed")]
        public int? DscPartitionCommissioningPassed { get; set; }

        [XmlElement(ElementName = "DSCPartitionCommissioningFailed")]
        public int? DscPartitionCommissioningFailed { get; set; }

        [XmlElement(ElementName = "DSCZoneCount")]
        public int? DscZoneCount { get; set; }

        [XmlElement(ElementName = "DSCZoneCommissioningNotDone")]
        public int? DscZoneCommissioningNotDone { get; set; }

        [XmlElement(ElementName = "DSCZoneCommissioningRequested")]
        public int? DscZoneCommissioningRequested { get; set; }

        [XmlElement(ElementName = "DSCZoneCommissioningPassed")]
        public int? DscZoneCommissioningPassed { get; set; }

        [XmlElement(ElementName = "DSCZoneCommissioningFailed")]
        public int? DscZoneCommissioningFailed { get; set; }
    }
}
