/*
 * XML shape of one AllCardInfo element carrying two optional text values, CardInfoId and CardInfo.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AllCardInfo", Namespace = "", IsNullable = false)]
    public class AllCardInfoDto
    {
        [XmlElement(ElementName = "CardInfoId")]
        public string CardInfoId
        {
            get; set;
        }
        /// <summary>
        /// XmlSerializer honours this ShouldSerialize pattern: when CardInfoId is null no element
        /// is written at all, rather than an empty one.
        /// </summary>
        public bool ShouldSerializeCardInfoId()
        {
            return this.CardInfoId != null;
        }

        [XmlElement(ElementName = "CardInfo")]
        public string CardInfo
        {
            get; set;
        }
        /// <summary>
        /// Same rule for CardInfo: null means the element is left out.
        /// </summary>
        public bool ShouldSerializeCardInfo()
        {
            return this.CardInfo != null;
        }
    }
}
