/*
 * Maps one action-scheduler record onto an XML element named ActionScheduler with no namespace,
 * for XmlSerializer to read and write. Each property becomes a child element of the same name:
 * identifier, names, descriptions, eight component keys, dates and times, recurrence settings,
 * time zone, operator and delay. Optional numbers are nullable and paired with ShouldSerialize
 * methods so unset ones are left out. Dates, times and the delay stay plain strings with no
 * parsing or checking here, and ActionSchedulersDto repeats this element inside its own root.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;

    /// <summary>
    /// The root name and empty namespace must match the incoming element exactly, or XmlSerializer
    /// refuses to deserialize it.
    /// </summary>
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "ActionScheduler", Namespace = "",
        IsNullable = false)]
    public class ActionSchedulerDto
    {
        /// <summary>
        /// A plain int, so it is always written, as 0 when never set, and a missing element reads
        /// back as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int ActionSchedulerID { get; set; }

        /// <summary>
        /// Only null counts as absent in the string checks below; an empty string still makes them
        /// return true.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string PrimaryName { get; set; }

        public bool ShouldSerializePrimaryName
        {
            get { return PrimaryName != null; }
        }

        [System.Xml.Serialization.XmlElement]
        public string SecondaryName { get; set; }

        public bool ShouldSerializeSecondaryName
        {
            get { return SecondaryName != null; }
        }

        [System.Xml.Serialization.XmlElement]
        public string Description { get; set; }

        public bool ShouldSerializeDescription
        {
            get { return Description != null; }
        }

        [System.Xml.Serialization.XmlElement]
        public string GroupDescription { get; set; }

        public bool ShouldSerializeGroupDescription
        {
            get { return GroupDescription != null; }
        }

        /// <summary>
        /// The enum travels through EnumIntSerializer, so how it looks in the XML is decided by
        /// that wrapper's code rather than here.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public EnumIntSerializer<ScheduleAction>? ScheduleAction { get; set; }

        /// <summary>
        /// All eight FKActionComponent slots follow one pattern: a nullable int plus a
        /// ShouldSerialize method that XmlSerializer calls before writing, and a false result drops
        /// the element, so an unset slot is left out instead of being written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent1 { get; set; }

        public bool ShouldSerializeFKActionComponent1()
        {
            return FKActionComponent1.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent2 { get; set; }

        public bool ShouldSerializeFKActionComponent2()
        {
            return FKActionComponent2.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent3 { get; set; }

        public bool ShouldSerializeFKActionComponent3()
        {
            return FKActionComponent3.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent4 { get; set; }

        public bool ShouldSerializeFKActionComponent4()
        {
            return FKActionComponent4.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent5 { get; set; }

        public bool ShouldSerializeFKActionComponent5()
        {
            return FKActionComponent5.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent6 { get; set; }

        public bool ShouldSerializeFKActionComponent6()
        {
            return FKActionComponent6.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent7 { get; set; }

        public bool ShouldSerializeFKActionComponent7()
        {
            return FKActionComponent7.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? FKActionComponent8 { get; set; }

        public bool ShouldSerializeFKActionComponent8()
        {
            return FKActionComponent8.HasValue;
        }

        /// <summary>
        /// Dates and times are strings, so whatever format the caller supplies is sent exactly as
        /// given.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string StartDate { get; set; }

        public bool ShouldSerializeStartDate
        {
            get { return StartDate != null; }
        }

        [System.Xml.Serialization.XmlElement]
        public string StartTime { get; set; }

        public bool ShouldSerializeStartTime
        {
            get { return StartTime != null; }
        }

        [System.Xml.Serialization.XmlElement]
        public string EndDate { get; set; }

        public bool ShouldSerializeEndDate
        {
            get { return EndDate != null; }
        }

        [System.Xml.Serialization.XmlElement]
        public string EndTime { get; set; }

        public bool ShouldSerializeEndTime
        {
            get { return EndTime != null; }
        }

        [System.Xml.Serialization.XmlElement]
        public string DeleteDate { get; set; }

        public bool ShouldSerializeDeleteDate
        {
            get { return DeleteDate != null; }
        }

        /// <summary>
        /// Recurring, RecurringType, RecurringCount and TimeZone use the same ShouldSerialize
        /// method pattern as the component slots, so each is written only when HasValue is true.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int? Recurring { get; set; }

        public bool ShouldSerializeRecurring()
        {
            return Recurring.HasValue;
        }

        /// <summary>
        /// HasValue works here because the enum wrapper is declared as a nullable value.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public EnumIntSerializer<RecurringType>? RecurringType { get; set; }

        public bool ShouldSerializeRecurringType()
        {
            return RecurringType.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? RecurringCount { get; set; }

        public bool ShouldSerializeRecurringCount()
        {
            return RecurringCount.HasValue;
        }

        [System.Xml.Serialization.XmlElement]
        public int? TimeZone { get; set; }


        public bool ShouldSerializeTimeZone()
        {
            return TimeZone.HasValue;
        }

        /// <summary>
        /// A plain int like ActionSchedulerID: always serialized, and 0 when unset or missing.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int DeleteWhenExpired { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string OperatorName { get; set; }

        public bool ShouldSerializeOperatorName
        {
            get { return OperatorName != null; }
        }

        /// <summary>
        /// Unlike the int? component keys above, this key is a string, so it is written as text
        /// exactly as given.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string FkActionOperator { get; set; }

        public bool ShouldSerializeFkActionOperator
        {
            get { return FkActionOperator != null; }
        }

        /// <summary>
        /// Delay is also a string; any unit or format is left to the caller.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Delay { get; set; }

        public bool ShouldSerializeDelay
        {
            get { return Delay != null; }
        }

    }
}
