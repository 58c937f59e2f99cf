/*
 * Maps the LightComponentOfCluster element; it adds no members of its own and takes all of its
 * fields from LightComponentDto.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfCluster", IsNullable = false, Namespace = "")]
    public class LightComponentOfClusterDto : LightComponentDto
    {
    }
}
