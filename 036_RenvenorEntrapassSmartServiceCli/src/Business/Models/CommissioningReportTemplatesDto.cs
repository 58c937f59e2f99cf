/*
 * Wraps the CommissioningReportTemplates root; each CommissioningReportTemplate child becomes one
 * Items entry, with no extra wrapper element between the root and its items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CommissioningReportTemplates", IsNullable = false, Namespace = "")]
    public class CommissioningReportTemplatesDto
    {
        [XmlElement(ElementName = "CommissioningReportTemplate", IsNullable = false, Namespace = "")]
        public CommissioningReportTemplateDto[] Items { get; set; }
    }
}
