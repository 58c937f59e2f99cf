/*
 * XML shape of a single door record under a SaltoDBDoor root, built on ModelBase rather than
 * DataComponentDto. Plain int properties are always written, a value of 0 included, and stay 0
 * when the element is missing on read. Nullable ints and strings with no value are left out of the
 * output. The last four properties have ShouldSerialize methods, which XmlSerializer finds by name
 * and calls before it writes each element. An ExtDoorID or ExtPartitionID of null is dropped,
 * while an empty string still writes an empty element.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SaltoDBDoor", IsNullable = false, Namespace = "")]
    public class DoorSaltoDBDoorDto : ModelBase
    {
        /// <summary>
        /// Being nullable, OpeningMode can tell an absent element apart from an explicit 0, which
        /// the plain int members below cannot.
        /// </summary>
        [XmlElement(ElementName = "OpeningMode")]
        public int? OpeningMode { get; set; }

        [XmlElement(ElementName="OpenTime")]
        public int OpenTime { get; set; }

        [XmlElement(ElementName = "OpenTimeADA")]
        public int OpenTimeADA { get; set; }

        [XmlElement(ElementName = "UnlockTime")]
        public int UnlockTime { get; set; }

        [XmlElement(ElementName = "AuditOnKeys")]
        public int? AuditOnKeys { get; set; }

        /// <summary>
        /// The wire name is ExtWorldTimezoneID, with a lowercase z, and not the property name.
        /// Renaming the property leaves the XML unchanged, but changing this attribute breaks
        /// matching with the server.
        /// </summary>
        [XmlElement(ElementName = "ExtWorldTimezoneID")]
        public string ExtWorldTimeZoneID { get; set; }
              
        [XmlElement(ElementName = "CalendarID")]
        public int? CalendarID { get; set; }
        
        [XmlElement(ElementName = "AntipassbackEnabled")]
        public int? AntipassbackEnabled { get; set; }
        
        [XmlElement(ElementName = "OutwardAntipassback")]
        public int? OutwardAntipassback { get; set; }
        
        [XmlElement(ElementName = "UnlockSchedule")]
        public int UnlockSchedule { get; set; }
        
        [XmlElement(ElementName = "UnlockOnAccessGranted")]
        public int? UnlockOnAccessGranted { get; set; }
        
        [XmlElement(ElementName = "UnlockGracePeriod")]
        public int? UnlockGracePeriod { get; set; }
        
        [XmlElement(ElementName = "WaitSecondCardSchedule")]
        public int WaitSecondCardSchedule { get; set; }
        
        [XmlElement(ElementName = "KeypadCode")]
        public string KeypadCode { get; set; }
        
        [XmlElement(ElementName = "AutomaticChangesTableID")]
        public int? AutomaticChangesTableID { get; set; }
        
        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }
        
        [XmlElement(ElementName = "ExtDoorID")]
        public string ExtDoorID { get; set; }
        /// <summary>
        /// XmlSerializer calls this method by naming convention. Returning false for null omits the
        /// ExtDoorID element entirely.
        /// </summary>
        public bool ShouldSerializeExtDoorID() => ExtDoorID != null;
        
        [XmlElement(ElementName = "ExtPartitionID")]
        public string ExtPartitionID { get; set; }
        public bool ShouldSerializeExtPartitionID() => ExtPartitionID != null;

        [XmlElement(ElementName = "UpdateRequired")]
        public int? UpdateRequired { get; set; }
        public bool ShouldSerializeUpdateRequired() => UpdateRequired != null;

        [XmlElement(ElementName = "BatteryStatus")]
        public int? BatteryStatus { get; set; }
        public bool ShouldSerializeBatteryStatus() => BatteryStatus != null;

    }
}
