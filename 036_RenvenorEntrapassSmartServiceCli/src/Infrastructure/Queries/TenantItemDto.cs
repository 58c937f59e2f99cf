/*
 * Holds one tenant entry inside the TenantItems list of a TenantGroup: a position, an id, and a
 * name that is written only when set.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "TenantItem", IsNullable = false, Namespace = "")]
    public class TenantItemDto : DataComponentDto
    {
        /// <summary>
        /// Both ints are non-nullable, so they are always written and read as 0 when absent.
        /// </summary>
        [XmlElement(ElementName = "TenantPosition")]
        public int TenantPosition { get; set; }

        [XmlElement(ElementName = "TenantID")]
        public int TenantID { get; set; }

        [XmlElement(ElementName = "TenantName")]
        public string TenantName { get; set; }

        public bool ShouldSerializeTenantName()
        {
            return TenantName != null;
        }
    }
}
