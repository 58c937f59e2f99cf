/*
 * Root AsyncCommandInfos element whose AsyncCommandInfo children each map to one Items entry,
 * written directly under the root.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AsyncCommandInfos", Namespace = "", IsNullable = false)]
    public class AsyncCommandInfosDto
    {
        [XmlElement(ElementName = "AsyncCommandInfo", Namespace = "", IsNullable = false)]
        public AsyncCommandInfoDto[] Items
        {
            get; set;
        }
    }
}
