/*
 * XML shape of a scheduled email notification, extending DataComponentDto and read by
 * GetScheduleEmailNotificationCommandQuery. Its three string elements,
 * FKEmailNotificationSchedule, EmailNotification and Description, are each left out when null
 * through their ShouldSerialize methods. An empty string is still written as an empty element.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "ScheduleEmailNotification", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class ScheduleEmailNotificationDto : DataComponentDto
	{
        [XmlElement(ElementName = "FKEmailNotificationSchedule")]
        public string FKEmailNotificationSchedule { get; set; }
        public bool ShouldSerializeFKEmailNotificationSchedule() => FKEmailNotificationSchedule != null;

        [XmlElement(ElementName = "EmailNotification")]
        public string EmailNotification { get; set; }
        public bool ShouldSerializeEmailNotification() => EmailNotification != null;

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }
        public bool ShouldSerializeDescription() => Description != null;
	}
}
