/*
 * Maps a SimpleTrigger XML element: on top of DataComponentDto it holds two nullable True/False
 * flags, a list of event numbers, an event type, four nullable integer keys and primary and
 * secondary names. XmlSerializer finds each ShouldSerialize method by name and leaves that element
 * out while its value is null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SimpleTrigger", IsNullable = false, Namespace = "")]
    public class SimpleTriggerDto : DataComponentDto
    {
        [XmlElement(ElementName = "DisableTrigger")]
        public BooleanXmlSerializable? DisableTrigger { get; set; }

        /// <summary>
        /// EventNumbers wraps its EventNumberValue items in an EventNumbers element and is the only
        /// member with no ShouldSerialize method.
        /// </summary>
        [XmlArray(ElementName = "EventNumbers")]
        [XmlArrayItem(ElementName = "EventNumberValue")]
        public List<EventNumberValueDto> EventNumbers { get; set; }

        [XmlElement(ElementName = "EventType")]
        public string EventType { get; set; }

        /// <summary>
        /// Unset keys write nothing, while a key set to 0 is still written as 0.
        /// </summary>
        [XmlElement(ElementName = "FKComponentSource")]
        public int? FKComponentSource { get; set; }

        [XmlElement(ElementName = "FKMacroMakerCommand")]
        public int? FKMacroMakerCommand { get; set; }

        [XmlElement(ElementName = "FKMacroSmartlink")]
        public int? FKMacroSmartlink { get; set; }

        [XmlElement(ElementName = "FKTriggerSchedule")]
        public int? FKTriggerSchedule { get; set; }

        [XmlElement(ElementName = "FKTriggerScheduleAllowExtended")]
        public BooleanXmlSerializable? FKTriggerScheduleAllowExtended { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        public bool ShouldSerializeDisableTrigger()
        {
            // HasValue decides here, not the flag's value, so a trigger explicitly set to not
            // disabled still writes False.
            return DisableTrigger.HasValue;
        }

        public bool ShouldSerializeEventType()
        {
            return EventType != null;
        }

        public bool ShouldSerializeFKComponentSource()
        {
            return FKComponentSource.HasValue;
        }

        public bool ShouldSerializeFKMacroMakerCommand()
        {
            return FKMacroMakerCommand.HasValue;
        }

        public bool ShouldSerializeFKMacroSmartlink()
        {
            return FKMacroSmartlink.HasValue;
        }

        public bool ShouldSerializeFKTriggerSchedule()
        {
            return FKTriggerSchedule.HasValue;
        }

        public bool ShouldSerializeFKTriggerScheduleAllowExtended()
        {
            return FKTriggerScheduleAllowExtended.HasValue;
        }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }
    }
}
