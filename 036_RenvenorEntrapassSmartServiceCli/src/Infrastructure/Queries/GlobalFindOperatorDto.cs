/*
 * XML shapes for global operator search results: the GlobalFindOperators root wraps repeated
 * GlobalFindOperator elements, one per match. Each match carries a numeric key, names, an email
 * address and account ids. The ShouldSerialize methods follow the XmlSerializer convention and
 * leave a string element out whenever its value is null.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "GlobalFindOperators", IsNullable = false, Namespace = "")]
    public class GlobalFindOperatorsDto
    {
        [XmlElement(ElementName = "GlobalFindOperator", IsNullable = false, Namespace = "")]
        public GlobalFindOperatorDto[] Items { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "GlobalFindOperator", IsNullable = false, Namespace = "")]
    public class GlobalFindOperatorDto 
    {
        /// <summary>
        /// PKData and MasterAccountID are ints with no ShouldSerialize method, so they are always
        /// written, as 0 when unset.
        /// </summary>
        [XmlElement(ElementName = "PKData")]
        public int PKData { get; set; }

        [XmlElement(ElementName = "OperatorName")]
        public string OperatorName { get; set; }

        [XmlElement(ElementName = "OperatorLoginName")]
        public string OperatorLoginName { get; set; }

        [XmlElement(ElementName = "OperatorEmail")]
        public string OperatorEmail { get; set; }

        [XmlElement(ElementName = "MasterAccountID")]
        public int MasterAccountID { get; set; }

        [XmlElement(ElementName = "AccountID")]
        public string AccountID { get; set; }

        public bool ShouldSerializeOperatorName() { return OperatorName != null; }

        public bool ShouldSerializeOperatorLoginName() { return OperatorLoginName != null; }

        public bool ShouldSerializeOperatorEmail() { return OperatorEmail != null; }

        public bool ShouldSerializeAccountID() { return AccountID != null; }        

    }
}
