/*
 * Root BasicComponentInfos element whose BasicComponentInfo children each map to one Items entry,
 * directly under the root.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "BasicComponentInfos", Namespace = "", IsNullable = false)]
    public class BasicComponentInfosDto
    {
        [XmlElement(ElementName = "BasicComponentInfo", Namespace = "", IsNullable = false)]
        public BasicComponentInfoDto[] Items
        {
            get; set;
        }
    }
}
