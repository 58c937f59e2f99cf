/*
 * Root ArrayOfLightComponentOfWorkspace element, extending ArrayOfLightComponentDto, whose
 * LightComponentOfWorkspace children each become one Items entry, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfWorkspace", Namespace = "", IsNullable = false)]
    public class ArrayOfLightComponentOfWorkspaceDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfWorkspace")]
        public LightComponentOfWorkspaceDto[] Items
        {
            get; set;
        }
    }
}
