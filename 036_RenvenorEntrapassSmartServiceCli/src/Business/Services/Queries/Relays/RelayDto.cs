/*
 * XML shape of a Relay element, read by GetRelayCommandQuery and sent whole by
 * UpdateRelayCommandQuery, which takes its path id from Id. Every property except Id and ParentId
 * is a string, so schedules, modes and periods pass through as the service's text without being
 * parsed. AnonymousType stops XmlSerializer from emitting a named schema type.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	[XmlRoot(ElementName = "Relay", IsNullable = false)]
	[XmlType(AnonymousType = true)]
	public class RelayDto
	{
		/// <summary>
		/// Empty is one shared instance with settable properties, so anything written to it is seen
		/// by every user of Empty; its strings start null and its ints 0.
		/// </summary>
		public static readonly RelayDto Empty = new RelayDto();

		[XmlElement(ElementName = "ID")]
		public int Id { get; set; }

		[XmlElement(ElementName = "PrimaryName")]
		public string PrimaryName { get; set; }

		[XmlElement(ElementName = "SecondaryName")]
		public string SecondaryName { get; set; }

		[XmlElement(ElementName = "Graphic")]
		public string Graphic { get; set; }

		[XmlElement(ElementName = "VideoView")]
		public string VideoView { get; set; }

		[XmlElement(ElementName = "OperationMode")]
		public string OperationMode { get; set; }

		[XmlElement(ElementName = "FkEnergizeSchedule")]
		public string FkEnergizeSchedule { get; set; }

		[XmlElement(ElementName = "ActivationPeriod")]
		public string ActivationPeriod { get; set; }

		[XmlElement(ElementName = "FkDeactivateSchedule")]
		public string FkDeactivateSchedule { get; set; }

		/// <summary>
		/// The XML name is KTType while the property is KtType; only the XmlElement name has to
		/// match the reply.
		/// </summary>
		[XmlElement(ElementName = "KTType")]
		public string KtType { get; set; }

		[XmlElement(ElementName = "Define")]
		public string Define { get; set; }

		[XmlElement(ElementName = "Session")]
		public string Session { get; set; }

		[XmlElement(ElementName = "Comment")]
		public string Comment { get; set; }

		[XmlElement(ElementName = "State")]
		public string State { get; set; }

		[XmlElement(ElementName = "ParentId")]
		public int ParentId { get; set; }

		/// <summary>
		/// These XML names begin with FK in capitals, while the two schedule elements above use Fk.
		/// XmlSerializer matches element names case-sensitively, so each name must keep the
		/// service's exact spelling.
		/// </summary>
		[XmlElement(ElementName = "FKDeactivateScheduleAllowExtended")]
		public string FkDeactivateScheduleAllowExtended { get; set; }

		[XmlElement(ElementName = "FKEnergizeScheduleAllowExtended")]
		public string FkEnergizeScheduleAllowExtended { get; set; }
	}
}
