/*
 * Maps the root ArrayOfLightComponentOfCluster XML element, the result type
 * GetClustersCommandQuery reads from the Clusters endpoint.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfCluster", IsNullable = false, Namespace = "")]
    public class ArrayOfLightComponentOfClusterDto : ArrayOfLightComponentDto
    {
        /// <summary>
        /// XmlElement on an array makes each LightComponentOfCluster child one item directly, with
        /// no wrapper element around them.
        /// </summary>
        [XmlElement("LightComponentOfCluster")]
        public LightComponentOfClusterDto[] Items { get; set; }
    }
}
