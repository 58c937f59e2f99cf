/*
 * Maps one CommissioningReportTemplate element with a template number and a description; both are
 * optional, and their ShouldSerialize methods keep a null value out of the XML.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CommissioningReportTemplate", IsNullable = false, Namespace = "")]
    public class CommissioningReportTemplateDto : DataComponentDto
    {
        [XmlElement("TemplateNumber")]
        public int? TemplateNumber { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        /// <summary>
        /// TemplateNumber = 0 is still written; only null leaves it out.
        /// </summary>
        public bool ShouldSerializeTemplateNumber()
        {
            return TemplateNumber != null;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }
    }
}
