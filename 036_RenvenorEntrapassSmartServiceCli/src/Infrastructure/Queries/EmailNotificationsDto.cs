/*
 * Root element of the email notification list; XmlElement on Items places each EmailNotification
 * child directly under the root, with no wrapping array element.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "EmailNotifications", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class EmailNotificationsDto
	{
        [XmlElement(ElementName = "EmailNotification", IsNullable = false, Namespace = "")]
        public EmailNotificationDto[] Items { get; set; }

	}
}
