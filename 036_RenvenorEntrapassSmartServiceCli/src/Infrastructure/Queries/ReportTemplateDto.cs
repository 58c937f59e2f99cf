/*
 * Describes a report template with two names and an optional Define flag, on top of
 * DataComponentDto, under the ReportTemplate root.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ReportTemplate", IsNullable=false, Namespace="")]
    public class ReportTemplateDto : DataComponentDto
    {
        /// <summary>
        /// Each property is written only when set, and an absent element reads back as null.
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

        /// <summary>
        /// Define is a nullable BooleanXmlSerializable, so leaving it null omits the element rather
        /// than sending any flag value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Define")]
        public System.Nullable<BooleanXmlSerializable> Define { get; set; }
        public bool ShouldSerializeDefine()
        {
            return this.Define.HasValue;
        }
    }
}
