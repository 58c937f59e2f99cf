/*
 * Reports a report's state, name and optional item number under the ReportStateInfo root,
 * extending DataComponentDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ReportStateInfo", IsNullable=false, Namespace="")]
    public class ReportStateInfoDto : DataComponentDto
    {
        /// <summary>
        /// ReportState has no ShouldSerialize method, so it is always written; ReportName and
        /// ReportItem are left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReportState")]
        public EnumSerializer<Business.Models.ReportStates> ReportState { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ReportName")]
        public string ReportName { get; set; }
        public bool ShouldSerializeReportName()
        {
            return ReportName != null;
        }

        /// <summary>
        /// A ReportItem of 0 is still written; only a missing value is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReportItem")]
        public System.Nullable<int> ReportItem { get; set; }
        public bool ShouldSerializeReportItem()
        {
            return this.ReportItem.HasValue;
        }
    }
}
