/*
 * Holds a TenantGroup XML record: the group id, two names, tenant code and PIN lengths, a display
 * format, and the group's tenants as a nested list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "TenantGroup", IsNullable = false, Namespace = "")]
    public class TenantGroupDto : DataComponentDto
    {
        [XmlElement(ElementName = "TenantGroupID")]
        public int TenantGroupID { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        /// <summary>
        /// These ints are always written and read as 0 when their element is missing. Only the
        /// three strings have ShouldSerialize methods.
        /// </summary>
        [XmlElement(ElementName = "TenantCodeLength")]
        public int TenantCodeLength { get; set; }

        [XmlElement(ElementName = "TenantPinLength")]
        public int TenantPinLength { get; set; }

        [XmlElement(ElementName = "WiegandDisplayFormat")]
        public string WiegandDisplayFormat { get; set; }

        /// <summary>
        /// XmlArray with XmlArrayItem nests each TenantItem inside one TenantItems wrapper, unlike
        /// the bare repeated Items of the list DTOs.
        /// </summary>
        [XmlArray(ElementName = "TenantItems")]
        [XmlArrayItem(ElementName = "TenantItem")]
        public List<TenantItemDto> TenantItems { get; set; }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        public bool ShouldSerializeWiegandDisplayFormat()
        {
            return WiegandDisplayFormat != null;
        }
    }
}
