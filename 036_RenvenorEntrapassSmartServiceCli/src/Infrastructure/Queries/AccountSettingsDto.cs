/*
 * Account settings root element that carries the members of OperatorDto unchanged under the name
 * AccountSettings.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "AccountSettings", IsNullable = false, Namespace = "")]
	public class AccountSettingsDto : OperatorDto
	{
	}
}
