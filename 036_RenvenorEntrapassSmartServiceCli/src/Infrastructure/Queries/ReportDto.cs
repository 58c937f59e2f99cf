/*
 * Describes a report by its primary and secondary names, added to the DataComponentDto fields
 * under the XML root Report.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Report", IsNullable=false, Namespace="")]
    public class ReportDto : DataComponentDto
    {
        /// <summary>
        /// Each name is written only when it is not null, so an unset name is left out of the XML
        /// instead of appearing empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PrimaryName")]
        public string PrimaryName { get; set; }
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("SecondaryName")]
        public string SecondaryName { get; set; }
        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }
    }
}
