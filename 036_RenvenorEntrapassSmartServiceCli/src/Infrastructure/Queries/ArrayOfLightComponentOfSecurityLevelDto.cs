/*
 * Root ArrayOfLightComponentOfSecurityLevel element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfSecurityLevel children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfSecurityLevel", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfSecurityLevelDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfSecurityLevel")]
        public LightComponentOfSecurityLevelDto[] Items
        {
            get; set;
        }
    }
}
