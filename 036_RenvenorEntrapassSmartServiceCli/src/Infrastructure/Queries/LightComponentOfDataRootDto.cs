/*
 * Gives LightComponentDto the LightComponentOfDataRoot root element name, adding no members of its
 * own.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfDataRoot", IsNullable = false, Namespace = "")]
    public class LightComponentOfDataRootDto : LightComponentDto
    {
    }
}
