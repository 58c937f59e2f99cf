/*
 * Wraps the ClusterInfoLabels root, whose ClusterInfoLabel children fill Items directly; the get
 * and set cluster info label queries read and write this type.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ClusterInfoLabels", IsNullable = false, Namespace = "")]
    public class ClusterInfoLabelsDto
    {
        [XmlElement(ElementName = "ClusterInfoLabel", IsNullable = false, Namespace = "")]
        public ClusterInfoLabelDto[] Items { get; set; }
    }
}
