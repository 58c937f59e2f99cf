/*
 * Extends DataComponentDto with three string elements, AccessLevelID, UseEndDate and EndDate,
 * under the root AdditionalAcccessLevelItem with no namespace. Each is left out of the XML when
 * null through a ShouldSerialize method that XmlSerializer calls before writing it. The element
 * names are spelled out, so renaming a property would not change the XML.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "AdditionalAcccessLevelItem", Namespace = "",
        IsNullable = false)]
    public class AdditionalAcccessLevelItemDto : DataComponentDto
    {
        [System.Xml.Serialization.XmlElement("AccessLevelID")]
        public string AccessLevelID { get; set; }

        [System.Xml.Serialization.XmlElement("UseEndDate")]
        public string UseEndDate { get; set; }

        [System.Xml.Serialization.XmlElement("EndDate")]
        public string EndDate { get; set; }

        public bool ShouldSerializeAccessLevelID()
        {
            return AccessLevelID != null;
        }

        public bool ShouldSerializeUseEndDate()
        {
            return UseEndDate != null;
        }

        public bool ShouldSerializeEndDate()
        {
            return EndDate != null;
        }
    }
}
