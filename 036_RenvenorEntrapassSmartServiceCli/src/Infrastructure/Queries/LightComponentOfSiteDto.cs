/*
 * Names the XML root LightComponentOfSite for a site's light component; the class adds no members,
 * so any fields come from LightComponentDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfSite", IsNullable = false, Namespace = "")]
    public class LightComponentOfSiteDto : LightComponentDto
    {
    }
}
