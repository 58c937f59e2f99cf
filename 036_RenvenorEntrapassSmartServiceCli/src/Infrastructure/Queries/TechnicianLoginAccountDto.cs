/*
 * XML shape of one TechnicianLoginAccount element, extending DataComponentDto, with an optional
 * numeric AccountID and a text AccountName.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "TechnicianLoginAccount", Namespace = "", IsNullable = false)]
    public class TechnicianLoginAccountDto : DataComponentDto
    {
        /// <summary>
        /// Nullable so that an absent AccountID is not read as 0.
        /// </summary>
        [XmlElement(ElementName = "AccountID")]
        public int? AccountID
        {
            get; set;
        }
        /// <summary>
        /// When AccountID is null, XmlSerializer leaves the element out.
        /// </summary>
        public bool ShouldSerializeAccountID()
        {
            return this.AccountID != null;
        }

        [XmlElement(ElementName = "AccountName")]
        public string AccountName
        {
            get; set;
        }
        /// <summary>
        /// A null AccountName is not written.
        /// </summary>
        public bool ShouldSerializeAccountName()
        {
            return this.AccountName != null;
        }
    }
}
