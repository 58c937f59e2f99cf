/*
 * Maps a DealerInformations element onto five contact strings for XmlSerializer. Although the root
 * name is plural, each instance holds one set of company and contact fields, and any element
 * missing from the XML leaves its property null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DealerInformations", IsNullable = false)]
    public class DealerInformationDto
    {
        [XmlElement(ElementName = "CompanyName")]
        public string CompanyName { get; set; }

        [XmlElement(ElementName = "ContactName")]
        public string ContactName { get; set; }

        [XmlElement(ElementName = "ContactEmail")]
        public string ContactEmail { get; set; }

        [XmlElement(ElementName = "ContactPhone")]
        public string ContactPhone { get; set; }

        [XmlElement(ElementName = "ContactAddress")]
        public string ContactAddress { get; set; }
    }
}
