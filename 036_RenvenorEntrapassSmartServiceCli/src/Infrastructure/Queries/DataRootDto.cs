/*
 * Maps a DataRoot XML element onto DataComponentDto's members, adding nothing of its own.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DataRoot", IsNullable = false, Namespace = "")]
    public class DataRootDto : DataComponentDto
    {
    }
}
