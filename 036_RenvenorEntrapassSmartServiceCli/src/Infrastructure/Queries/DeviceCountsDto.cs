/*
 * Carries device totals read from the service as one nullable integer per XML element. These cover
 * cluster, site and controller totals, a failed-controller total, two sets of four controller
 * commissioning-state counts (as parent, and plain), and, for doors, relays, inputs, matrices,
 * cameras, DSC partitions and DSC zones, a total followed by not done, requested, passed and
 * failed counts. Each property is a plain get/set over its own backing field and has a
 * ShouldSerialize method that returns HasValue. Together they make null mean not reported: an
 * element missing on read leaves its field null, a null field is skipped on write, and 0 is kept
 * as a real count.
 */
using System.Net.Http;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The root element is DeviceCounts with no namespace, so unqualified child elements are
    /// expected on read; AnonymousType marks the type as an anonymous schema type rather than a
    /// named one.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRootAttribute("DeviceCounts", Namespace = "", IsNullable = false)]
    public class DeviceCountsDto : DataComponentDto
    {
        /// <summary>
        /// Every backing field starts as null rather than 0, so a freshly constructed instance
        /// reports no counts at all. Because every ShouldSerialize method then returns false, it
        /// writes none of this class's own elements.
        /// </summary>
        private int? clusterCountField;

        private int? siteCountField;

        private int? controllerCountField;

        /// <summary>
        /// The failed-controller total is its own element, and nothing here derives it from
        /// ControllerCommissioningFailed or ControllerCommissioningAsParentFailed. For example,
        /// FailedControllerCount 2 alongside ControllerCommissioningFailed 5 is stored exactly as
        /// received.
        /// </summary>
        private int? failedControllerCountField;

        /// <summary>
        /// The as-parent controller counts are a second set of four commissioning states, kept
        /// separate from the plain controller commissioning counts that follow; this class never
        /// combines the two sets.
        /// </summary>
        private int? controllerCommissioningAsParentNotDoneField;

        private int? controllerCommissioningAsParentRequestedField;

        private int? controllerCommissioningAsParentPassedField;

        private int? controllerCommissioningAsParentFailedField;

        private int? controllerCommissioningNotDoneField;

        private int? controllerCommissioningRequestedField;

        private int? controllerCommissioningPassedField;

        private int? controllerCommissioningFailedField;

        /// <summary>
        /// From doors onward, every device kind uses the same five fields in the same order: a
        /// total, then not done, requested, passed and failed. The properties and ShouldSerialize
        /// methods repeat that order.
        /// </summary>
        private int? doorCountField;

        private int? doorCommissioningNotDoneField;

        private int? doorCommissioningRequestedField;

        private int? doorCommissioningPassedField;

        private int? doorCommissioningFailedField;

        private int? relayCountField;

        private int? relayCommissioningNotDoneField;

        private int? relayCommissioningRequestedField;

        private int? relayCommissioningPassedField;

        private int? relayCommissioningFailedField;

        private int? inputCountField;

        private int? inputCommissioningNotDoneField;

        private int? inputCommissioningRequestedField;

        private int? inputCommissioningPassedField;

        private int? inputCommissioningFailedField;

        private int? matrixCountField;

        private int? matrixCommissioningNotDoneField;

        private int? matrixCommissioningRequestedField;

        private int? matrixCommissioningPassedField;

        private int? matrixCommissioningFailedField;

        private int? cameraCountField;

        private int? cameraCommissioningNotDoneField;

        private int? cameraCommissioningRequestedField;

        private int? cameraCommissioningPassedField;

        private int? cameraCommissioningFailedField;

        /// <summary>
        /// These field names only mirror the properties; the XmlElement attributes on the
        /// properties fix the element names DSCPartitionCount, DSCZoneCount and their state counts
        /// that are actually read and written.
        /// </summary>
        private int? dSCPartitionCountField;

        private int? dSCPartitionCommissioningNotDoneField;

        private int? dSCPartitionCommissioningRequestedField;

        private int? dSCPartitionCommissioningPassedField;

        private int? dSCPartitionCommissioningFailedField;

        private int? dSCZoneCountField;

        private int? dSCZoneCommissioningNotDoneField;

        private int? dSCZoneCommissioningRequestedField;

        private int? dSCZoneCommissioningPassedField;

        private int? dSCZoneCommissioningFailedField;

        /// <summary>
        /// Element names are spelled out in each attribute, so renaming a property in C# leaves the
        /// XML unchanged. Editing an attribute string, by contrast, changes which element is read
        /// and written and stops matching data that uses the old name.
        /// </summary>
        [XmlElement("ClusterCount")]
        public int? ClusterCount
        {
            // Getters and setters do no checking, so a negative value, or a total smaller than its
            // state counts, is stored and written back exactly as given.
            get
            {
                return this.clusterCountField;
            }
            set
            {
                this.clusterCountField = value;
            }
        }

        /// <summary>
        /// SiteCount is independent of ClusterCount: a reply carrying only ClusterCount 1 leaves
        /// SiteCount null, and SiteCount is then left out when the object is serialized again.
        /// </summary>
        [XmlElement("SiteCount")]
        public int? SiteCount
        {
            get
            {
                return this.siteCountField;
            }
            set
            {
                this.siteCountField = value;
            }
        }

        /// <summary>
        /// ControllerCount is a separate element from the per-state controller counts, and those
        /// counts are never summed into it here.
        /// </summary>
        [XmlElement("ControllerCount")]
        public int? ControllerCount
        {
            get
            {
                return this.controllerCountField;
            }
            set
            {
                this.controllerCountField = value;
            }
        }

        [XmlElement("FailedControllerCount")]
        public int? FailedControllerCount
        {
            get
            {
                return this.failedControllerCountField;
            }
            set
            {
                this.failedControllerCountField = value;
            }
        }

        /// <summary>
        /// Reading ControllerCommissioningAsParentNotDone.Value throws InvalidOperationException
        /// when the element was absent. GetValueOrDefault returns 0 instead, which hides the
        /// difference between not reported and zero.
        /// </summary>
        [XmlElement("ControllerCommissioningAsParentNotDone")]
        public int? ControllerCommissioningAsParentNotDone
        {
            get
            {
                return this.controllerCommissioningAsParentNotDoneField;
            }
            set
            {
                this.controllerCommissioningAsParentNotDoneField = value;
            }
        }

        [XmlElement("ControllerCommissioningAsParentRequested")]
        public int? ControllerCommissioningAsParentRequested
        {
            get
            {
                return this.controllerCommissioningAsParentRequestedField;
            }
            set
            {
                this.controllerCommissioningAsParentRequestedField = value;
            }
        }

        [XmlElement("ControllerCommissioningAsParentPassed")]
        public int? ControllerCommissioningAsParentPassed
        {
            get
            {
                return this.controllerCommissioningAsParentPassedField;
            }
            set
            {
                this.controllerCommissioningAsParentPassedField = value;
            }
        }

        [XmlElement("ControllerCommissioningAsParentFailed")]
        public int? ControllerCommissioningAsParentFailed
        {
            get
            {
                return this.controllerCommissioningAsParentFailedField;
            }
            set
            {
                this.controllerCommissioningAsParentFailedField = value;
            }
        }

        /// <summary>
        /// The plain controller commissioning counts use the same four states as the as-parent set,
        /// each as its own element with its own null handling.
        /// </summary>
        [XmlElement("ControllerCommissioningNotDone")]
        public int? ControllerCommissioningNotDone
        {
            get
            {
                return this.controllerCommissioningNotDoneField;
            }
            set
            {
                this.controllerCommissioningNotDoneField = value;
            }
        }

        [XmlElement("ControllerCommissioningRequested")]
        public int? ControllerCommissioningRequested
        {
            get
            {
                return this.controllerCommissioningRequestedField;
            }
            set
            {
                this.controllerCommissioningRequestedField = value;
            }
        }

        [XmlElement("ControllerCommissioningPassed")]
        public int? ControllerCommissioningPassed
        {
            get
            {
                return this.controllerCommissioningPassedField;
            }
            set
            {
                this.controllerCommissioningPassedField = value;
            }
        }

        [XmlElement("ControllerCommissioningFailed")]
        public int? ControllerCommissioningFailed
        {
            get
            {
                return this.controllerCommissioningFailedField;
            }
            set
            {
                this.controllerCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// No code checks that the state counts add up to DoorCount. DoorCount 10 with
        /// DoorCommissioningPassed 7 and DoorCommissioningFailed 1 is kept as is, and the remaining
        /// 2 are not assigned to not done or requested anywhere in this class.
        /// </summary>
        [XmlElement("DoorCount")]
        public int? DoorCount
        {
            get
            {
                return this.doorCountField;
            }
            set
            {
                this.doorCountField = value;
            }
        }

        [XmlElement("DoorCommissioningNotDone")]
        public int? DoorCommissioningNotDone
        {
            get
            {
                return this.doorCommissioningNotDoneField;
            }
            set
            {
                this.doorCommissioningNotDoneField = value;
            }
        }

        [XmlElement("DoorCommissioningRequested")]
        public int? DoorCommissioningRequested
        {
            get
            {
                return this.doorCommissioningRequestedField;
            }
            set
            {
                this.doorCommissioningRequestedField = value;
            }
        }

        [XmlElement("DoorCommissioningPassed")]
        public int? DoorCommissioningPassed
        {
            get
            {
                return this.doorCommissioningPassedField;
            }
            set
            {
                this.doorCommissioningPassedField = value;
            }
        }

        [XmlElement("DoorCommissioningFailed")]
        public int? DoorCommissioningFailed
        {
            get
            {
                return this.doorCommissioningFailedField;
            }
            set
            {
                this.doorCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// A reply giving only RelayCount 4 leaves the four relay state counts null. Arithmetic on
        /// int? then yields null, so RelayCommissioningPassed 3 plus a null
        /// RelayCommissioningFailed gives null, not 3, unless callers use HasValue or ?? 0.
        /// </summary>
        [XmlElement("RelayCount")]
        public int? RelayCount
        {
            get
            {
                return this.relayCountField;
            }
            set
            {
                this.relayCountField = value;
            }
        }

        [XmlElement("RelayCommissioningNotDone")]
        public int? RelayCommissioningNotDone
        {
            get
            {
                return this.relayCommissioningNotDoneField;
            }
            set
            {
                this.relayCommissioningNotDoneField = value;
            }
        }

        [XmlElement("RelayCommissioningRequested")]
        public int? RelayCommissioningRequested
        {
            get
            {
                return this.relayCommissioningRequestedField;
            }
            set
            {
                this.relayCommissioningRequestedField = value;
            }
        }

        [XmlElement("RelayCommissioningPassed")]
        public int? RelayCommissioningPassed
        {
            get
            {
                return this.relayCommissioningPassedField;
            }
            set
            {
                this.relayCommissioningPassedField = value;
            }
        }

        [XmlElement("RelayCommissioningFailed")]
        public int? RelayCommissioningFailed
        {
            get
            {
                return this.relayCommissioningFailedField;
            }
            set
            {
                this.relayCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// Input counts keep null and 0 apart: an InputCount of 0 came from the service and is
        /// written back out, while a null InputCount was never sent and is omitted.
        /// </summary>
        [XmlElement("InputCount")]
        public int? InputCount
        {
            get
            {
                return this.inputCountField;
            }
            set
            {
                this.inputCountField = value;
            }
        }

        [XmlElement("InputCommissioningNotDone")]
        public int? InputCommissioningNotDone
        {
            get
            {
                return this.inputCommissioningNotDoneField;
            }
            set
            {
                this.inputCommissioningNotDoneField = value;
            }
        }

        [XmlElement("InputCommissioningRequested")]
        public int? InputCommissioningRequested
        {
            get
            {
                return this.inputCommissioningRequestedField;
            }
            set
            {
                this.inputCommissioningRequestedField = value;
            }
        }

        [XmlElement("InputCommissioningPassed")]
        public int? InputCommissioningPassed
        {
            get
            {
                return this.inputCommissioningPassedField;
            }
            set
            {
                this.inputCommissioningPassedField = value;
            }
        }

        [XmlElement("InputCommissioningFailed")]
        public int? InputCommissioningFailed
        {
            get
            {
                return this.inputCommissioningFailedField;
            }
            set
            {
                this.inputCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// Matrix counts follow the door layout. The setter accepts null to clear a value, which
        /// also removes that element from the next serialized output.
        /// </summary>
        [XmlElement("MatrixCount")]
        public int? MatrixCount
        {
            get
            {
                return this.matrixCountField;
            }
            set
            {
                this.matrixCountField = value;
            }
        }

        [XmlElement("MatrixCommissioningNotDone")]
        public int? MatrixCommissioningNotDone
        {
            get
            {
                return this.matrixCommissioningNotDoneField;
            }
            set
            {
                this.matrixCommissioningNotDoneField = value;
            }
        }

        [XmlElement("MatrixCommissioningRequested")]
        public int? MatrixCommissioningRequested
        {
            get
            {
                return this.matrixCommissioningRequestedField;
            }
            set
            {
                this.matrixCommissioningRequestedField = value;
            }
        }

        [XmlElement("MatrixCommissioningPassed")]
        public int? MatrixCommissioningPassed
        {
            get
            {
                return this.matrixCommissioningPassedField;
            }
            set
            {
                this.matrixCommissioningPassedField = value;
            }
        }

        [XmlElement("MatrixCommissioningFailed")]
        public int? MatrixCommissioningFailed
        {
            get
            {
                return this.matrixCommissioningFailedField;
            }
            set
            {
                this.matrixCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// Camera counts have no link to any other group: CameraCount is not added into any total
        /// here, and no property in this class sums device kinds together.
        /// </summary>
        [XmlElement("CameraCount")]
        public int? CameraCount
        {
            get
            {
                return this.cameraCountField;
            }
            set
            {
                this.cameraCountField = value;
            }
        }

        [XmlElement("CameraCommissioningNotDone")]
        public int? CameraCommissioningNotDone
        {
            get
            {
                return this.cameraCommissioningNotDoneField;
            }
            set
            {
                this.cameraCommissioningNotDoneField = value;
            }
        }

        [XmlElement("CameraCommissioningRequested")]
        public int? CameraCommissioningRequested
        {
            get
            {
                return this.cameraCommissioningRequestedField;
            }
            set
            {
                this.cameraCommissioningRequestedField = value;
            }
        }

        [XmlElement("CameraCommissioningPassed")]
        public int? CameraCommissioningPassed
        {
            get
            {
                return this.cameraCommissioningPassedField;
            }
            set
            {
                this.cameraCommissioningPassedField = value;
            }
        }

        [XmlElement("CameraCommissioningFailed")]
        public int? CameraCommissioningFailed
        {
            get
            {
                return this.cameraCommissioningFailedField;
            }
            set
            {
                this.cameraCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// The DSC partition and DSC zone groups complete the list with the same five-element
        /// layout, and their element names keep the uppercase DSC prefix exactly as written in the
        /// attributes.
        /// </summary>
        [XmlElement("DSCPartitionCount")]
        public int? DSCPartitionCount
        {
            get
            {
                return this.dSCPartitionCountField;
            }
            set
            {
                this.dSCPartitionCountField = value;
            }
        }

        [XmlElement("DSCPartitionCommissioningNotDone")]
        public int? DSCPartitionCommissioningNotDone
        {
            get
            {
                return this.dSCPartitionCommissioningNotDoneField;
            }
            set
            {
                this.dSCPartitionCommissioningNotDoneField = value;
            }
        }

        [XmlElement("DSCPartitionCommissioningRequested")]
        public int? DSCPartitionCommissioningRequested
        {
            get
            {
                return this.dSCPartitionCommissioningRequestedField;
            }
            set
            {
                this.dSCPartitionCommissioningRequestedField = value;
            }
        }

        [XmlElement("DSCPartitionCommissioningPassed")]
        public int? DSCPartitionCommissioningPassed
        {
            get
            {
                return this.dSCPartitionCommissioningPassedField;
            }
            set
            {
                this.dSCPartitionCommissioningPassedField = value;
            }
        }

        [XmlElement("DSCPartitionCommissioningFailed")]
        public int? DSCPartitionCommissioningFailed
        {
            get
            {
                return this.dSCPartitionCommissioningFailedField;
            }
            set
            {
                this.dSCPartitionCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// DSC zone counts are the last group, and any new count added after them also needs its
        /// own ShouldSerialize method further down.
        /// </summary>
        [XmlElement("DSCZoneCount")]
        public int? DSCZoneCount
        {
            get
            {
                return this.dSCZoneCountField;
            }
            set
            {
                this.dSCZoneCountField = value;
            }
        }

        [XmlElement("DSCZoneCommissioningNotDone")]
        public int? DSCZoneCommissioningNotDone
        {
            get
            {
                return this.dSCZoneCommissioningNotDoneField;
            }
            set
            {
                this.dSCZoneCommissioningNotDoneField = value;
            }
        }

        [XmlElement("DSCZoneCommissioningRequested")]
        public int? DSCZoneCommissioningRequested
        {
            get
            {
                return this.dSCZoneCommissioningRequestedField;
            }
            set
            {
                this.dSCZoneCommissioningRequestedField = value;
            }
        }

        [XmlElement("DSCZoneCommissioningPassed")]
        public int? DSCZoneCommissioningPassed
        {
            get
            {
                return this.dSCZoneCommissioningPassedField;
            }
            set
            {
                this.dSCZoneCommissioningPassedField = value;
            }
        }

        /// <summary>
        /// This is the last property; the ShouldSerialize methods below follow the same order as
        /// the properties, one per property.
        /// </summary>
        [XmlElement("DSCZoneCommissioningFailed")]
        public int? DSCZoneCommissioningFailed
        {
            get
            {
                return this.dSCZoneCommissioningFailedField;
            }
            set
            {
                this.dSCZoneCommissioningFailedField = value;
            }
        }

        /// <summary>
        /// XmlSerializer looks for a public method named ShouldSerialize followed by the property
        /// name and skips the element when it returns false. Here, ClusterCount 3 returns true and
        /// writes the ClusterCount element, while a null ClusterCount returns false and writes
        /// nothing; Json.NET applies the same naming convention if the object is written with it.
        /// </summary>
        public bool ShouldSerializeClusterCount()
        {
            return ClusterCount.HasValue;
        }

        /// <summary>
        /// Renaming SiteCount without renaming this method breaks the pairing silently, and the
        /// serializer then uses its default handling for the null value instead of this check.
        /// </summary>
        public bool ShouldSerializeSiteCount()
        {
            return SiteCount.HasValue;
        }

        public bool ShouldSerializeControllerCount()
        {
            return ControllerCount.HasValue;
        }

        /// <summary>
        /// HasValue is true for 0, so a FailedControllerCount of 0 is still written and only a null
        /// count is left out.
        /// </summary>
        public bool ShouldSerializeFailedControllerCount()
        {
            return FailedControllerCount.HasValue;
        }

        /// <summary>
        /// The as-parent checks mirror their properties one for one, so a reply with only
        /// ControllerCommissioningAsParentPassed 2 re-serializes with just that one element of the
        /// four.
        /// </summary>
        public bool ShouldSerializeControllerCommissioningAsParentNotDone()
        {
            return ControllerCommissioningAsParentNotDone.HasValue;
        }

        public bool ShouldSerializeControllerCommissioningAsParentRequested()
        {
            return ControllerCommissioningAsParentRequested.HasValue;
        }

        public bool ShouldSerializeControllerCommissioningAsParentPassed()
        {
            return ControllerCommissioningAsParentPassed.HasValue;
        }

        public bool ShouldSerializeControllerCommissioningAsParentFailed()
        {
            return ControllerCommissioningAsParentFailed.HasValue;
        }

        /// <summary>
        /// The same HasValue test applies to the plain controller states, and each element is
        /// written or skipped on its own, never as a group.
        /// </summary>
        public bool ShouldSerializeControllerCommissioningNotDone()
        {
            return ControllerCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeControllerCommissioningRequested()
        {
            return ControllerCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeControllerCommissioningPassed()
        {
            return ControllerCommissioningPassed.HasValue;
        }

        public bool ShouldSerializeControllerCommissioningFailed()
        {
            return ControllerCommissioningFailed.HasValue;
        }

        /// <summary>
        /// Each method looks only at its own property, so DoorCount 10 with every door state null
        /// writes DoorCount alone.
        /// </summary>
        public bool ShouldSerializeDoorCount()
        {
            return DoorCount.HasValue;
        }

        public bool ShouldSerializeDoorCommissioningNotDone()
        {
            return DoorCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeDoorCommissioningRequested()
        {
            return DoorCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeDoorCommissioningPassed()
        {
            return DoorCommissioningPassed.HasValue;
        }

        public bool ShouldSerializeDoorCommissioningFailed()
        {
            return DoorCommissioningFailed.HasValue;
        }

        /// <summary>
        /// Relay checks follow the door pattern, and no method here depends on another property's
        /// value.
        /// </summary>
        public bool ShouldSerializeRelayCount()
        {
            return RelayCount.HasValue;
        }

        public bool ShouldSerializeRelayCommissioningNotDone()
        {
            return RelayCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeRelayCommissioningRequested()
        {
            return RelayCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeRelayCommissioningPassed()
        {
            return RelayCommissioningPassed.HasValue;
        }

        public bool ShouldSerializeRelayCommissioningFailed()
        {
            return RelayCommissioningFailed.HasValue;
        }

        /// <summary>
        /// A count set back to null after reading is left out on the next write.
        /// </summary>
        public bool ShouldSerializeInputCount()
        {
            return InputCount.HasValue;
        }

        public bool ShouldSerializeInputCommissioningNotDone()
        {
            return InputCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeInputCommissioningRequested()
        {
            return InputCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeInputCommissioningPassed()
        {
            return InputCommissioningPassed.HasValue;
        }

        public bool ShouldSerializeInputCommissioningFailed()
        {
            return InputCommissioningFailed.HasValue;
        }

        /// <summary>
        /// Whether a matrix element appears depends only on that property, not on whether
        /// MatrixCount is present.
        /// </summary>
        public bool ShouldSerializeMatrixCount()
        {
            return MatrixCount.HasValue;
        }

        public bool ShouldSerializeMatrixCommissioningNotDone()
        {
            return MatrixCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeMatrixCommissioningRequested()
        {
            return MatrixCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeMatrixCommissioningPassed()
        {
            return MatrixCommissioningPassed.HasValue;
        }

        public bool ShouldSerializeMatrixCommissioningFailed()
        {
            return MatrixCommissioningFailed.HasValue;
        }

        /// <summary>
        /// CameraCount 0 is written and a null CameraCount is not, and the same holds for each
        /// camera state count.
        /// </summary>
        public bool ShouldSerializeCameraCount()
        {
            return CameraCount.HasValue;
        }

        public bool ShouldSerializeCameraCommissioningNotDone()
        {
            return CameraCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeCameraCommissioningRequested()
        {
            return CameraCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeCameraCommissioningPassed()
        {
            return CameraCommissioningPassed.HasValue;
        }

        public bool ShouldSerializeCameraCommissioningFailed()
        {
            return CameraCommissioningFailed.HasValue;
        }

        /// <summary>
        /// The method name must match the property name DSCPartitionCount exactly, including the
        /// uppercase prefix, for the serializer to find it.
        /// </summary>
        public bool ShouldSerializeDSCPartitionCount()
        {
            return DSCPartitionCount.HasValue;
        }

        public bool ShouldSerializeDSCPartitionCommissioningNotDone()
        {
            return DSCPartitionCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeDSCPartitionCommissioningRequested()
        {
            return DSCPartitionCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeDSCPartitionCommissioningPassed()
        {
            return DSCPartitionCommissioningPassed.HasValue;
        }

        public bool ShouldSerializeDSCPartitionCommissioningFailed()
        {
            return DSCPartitionCommissioningFailed.HasValue;
        }

        /// <summary>
        /// DSC zone checks close the list with the same HasValue rule, so a zone count of 0 is
        /// written and a missing one is not.
        /// </summary>
        public bool ShouldSerializeDSCZoneCount()
        {
            return DSCZoneCount.HasValue;
        }

        public bool ShouldSerializeDSCZoneCommissioningNotDone()
        {
            return DSCZoneCommissioningNotDone.HasValue;
        }

        public bool ShouldSerializeDSCZoneCommissioningRequested()
        {
            return DSCZoneCommissioningRequested.HasValue;
        }

        public bool ShouldSerializeDSCZoneCommissioningPassed()
        {
            return DSCZoneCommissioningPassed.HasValue;
        }

        /// <summary>
        /// This is the last check. Adding a new count takes a nullable backing field, a property
        /// with its XmlElement name, and a public bool ShouldSerialize method named exactly after
        /// the property; without that method, the serializer falls back to its default handling of
        /// null.
        /// </summary>
        public bool ShouldSerializeDSCZoneCommissioningFailed()
        {
            return DSCZoneCommissioningFailed.HasValue;
        }
    }
}
