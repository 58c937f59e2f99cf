/*
 * XML body for a password change that carries the old and the new password as plain text elements
 * under a ChangePassword root with no namespace. It extends DataComponentDto, so any members that
 * base declares are written with these.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ChangePassword", IsNullable = false, Namespace = "")]
    public class ChangePasswordDto : DataComponentDto
    {
        [XmlElement(ElementName = "OldPassword")]
        public string OldPassword { get; set; }

        [XmlElement(ElementName = "NewPassword")]
        public string NewPassword { get; set; }
    }
}
