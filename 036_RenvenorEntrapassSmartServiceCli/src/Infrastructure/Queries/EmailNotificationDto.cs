/*
 * XML shape of one email notification, holding a single ComponentID element that XmlSerializer
 * leaves out whenever ShouldSerializeComponentID finds it null.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "EmailNotification", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class EmailNotificationDto
	{
        [XmlElement(ElementName = "ComponentID")]
        public string ComponentID { get; set; }
        public bool ShouldSerializeComponentID() => ComponentID != null;
	}
}
