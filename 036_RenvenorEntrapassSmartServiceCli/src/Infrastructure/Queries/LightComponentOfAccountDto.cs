/*
 * Adds nothing to LightComponentDto; it only sets the XML root name to LightComponentOfAccount
 * with no namespace.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "LightComponentOfAccount", Namespace = "", IsNullable = false)]
    public class LightComponentOfAccountDto : LightComponentDto
    {}
}
