/*
 * Gives LightComponentDto the LightComponentOfSecurityLevel root element name; it adds no members
 * of its own.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfSecurityLevel", IsNullable = false, Namespace = "")]
    public class LightComponentOfSecurityLevelDto : LightComponentDto
    {
    }
}
