/*
 * Gives the abstract account base class a concrete type whose XML root is AccountSettings. It adds
 * no members, so every child element comes from its base classes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Entities
{
    [XmlRoot(ElementName = "AccountSettings", IsNullable = false)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "These are actually data strucures / entities")]
    public class AccountSettingsDTO : AccountDTOBase
    {
    }
}
