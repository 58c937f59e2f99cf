/*
 * Holds the session reply: its event list, current operator, data manager and the SessionKey
 * string.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true), XmlRoot(ElementName = "OperatorSession", IsNullable = false, Namespace = "")]
	public class OperatorSessionDto
	{
		/// <summary>
		/// XmlArray wraps the events in a single EventList element with one Event child per entry.
		/// </summary>
		[XmlArray(ElementName = "EventList"), XmlArrayItem(ElementName = "Event")]
		public List<EventDto> EventList { get; set; }

		[XmlElement(ElementName = "CurrentOperator")]
		public OperatorDto CurrentOperator { get; set; }

		[XmlElement(ElementName = "DataManager")]
		public DataManagerDto DataManager { get; set; }

		[XmlElement(ElementName = "SessionKey")]
		public string SessionKey { get; set; }


		/// <summary>
		/// Only SessionKey has a ShouldSerialize method; the other three properties rely on the
		/// serializer's default handling.
		/// </summary>
		public bool ShouldSerializeSessionKey()
		{
			return SessionKey != null;
		}
	}
}
