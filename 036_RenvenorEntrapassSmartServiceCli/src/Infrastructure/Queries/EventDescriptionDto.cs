/*
 * XML shape describing one event by name, number and object reference. All three elements are
 * optional: the two integers are Int32?, so null rather than 0 marks an absent value, and each
 * ShouldSerialize method drops null elements.
 */
using System;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "EventDescription", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class EventDescriptionDto
	{
        [XmlElement(ElementName = "Event")]
        public String Event { get; set; }
        public bool ShouldSerializeEvent() => Event != null;

        [XmlElement(ElementName = "EventNumber")]
        public Int32? EventNumber { get; set; }
        public bool ShouldSerializeEventNumber() => EventNumber != null;

        [XmlElement(ElementName = "ObjectReference")]
        public Int32? ObjectReference { get; set; }
        public bool ShouldSerializeObjectReference() => ObjectReference != null;
	}
}
