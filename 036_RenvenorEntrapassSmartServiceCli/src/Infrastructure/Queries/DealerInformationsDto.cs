/*
 * Maps the DealerInformations element, adding five optional string fields to DataComponentDto.
 * Each field has a ShouldSerialize companion that XmlSerializer calls by name. When a field is
 * null the companion returns false, and that element is left out of the output rather than written
 * empty.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DealerInformations", IsNullable = false, Namespace = "")]
    public class DealerInformationsDto : DataComponentDto
    {
        [XmlElement(ElementName = "CompanyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Renaming CompanyName requires renaming this method to match, or XmlSerializer stops
        /// pairing them.
        /// </summary>
        public bool ShouldSerializeCompanyName()
        {
            return CompanyName != null;
        }

        [XmlElement(ElementName = "ContactName")]
        public string ContactName { get; set; }

        public bool ShouldSerializeContactName()
        {
            return ContactName != null;
        }

        [XmlElement(ElementName = "ContactEmail")]
        public string ContactEmail { get; set; }

        public bool ShouldSerializeContactEmail()
        {
            return ContactEmail != null;
        }

        [XmlElement(ElementName = "ContactPhone")]
        public string ContactPhone { get; set; }

        public bool ShouldSerializeContactPhone()
        {
            return ContactPhone != null;
        }

        [XmlElement(ElementName = "ContactAddress")]
        public string ContactAddress { get; set; }

        public bool ShouldSerializeContactAddress()
        {
            return ContactAddress != null;
        }
    }
}
