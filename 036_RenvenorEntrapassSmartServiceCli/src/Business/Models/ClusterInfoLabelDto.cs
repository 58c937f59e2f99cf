/*
 * Maps one ClusterInfoLabel element, pairing a ClusterInfoId with primary and secondary names;
 * each field has a ShouldSerialize method, so null values are left out when XmlSerializer writes
 * it.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ClusterInfoLabel", IsNullable = false, Namespace = "")]
    public class ClusterInfoLabelDto : DataComponentDto
    {
        /// <summary>
        /// ClusterInfoId is carried as text, not a number, and is written only when not null.
        /// </summary>
        [XmlElement("ClusterInfoId")]
        public string ClusterInfoId { get; set; }

        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("SecondaryName")]
        public string SecondaryName { get; set; }

        public bool ShouldSerializeClusterInfoId()
        {
            return ClusterInfoId != null;
        }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }
    }
}
