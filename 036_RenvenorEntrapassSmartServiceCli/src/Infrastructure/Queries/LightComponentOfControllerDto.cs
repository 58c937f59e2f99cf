/*
 * Names the LightComponentOfController XML element while reusing every member of LightComponentDto
 * unchanged.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfController", IsNullable = false, Namespace = "")]
    public class LightComponentOfControllerDto : LightComponentDto
    {
    }
}
