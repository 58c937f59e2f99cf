/*
 * Root AllCardInfoList element whose AllCardInfo children each map to one entry of Items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AllCardInfoList", Namespace = "", IsNullable = false)]
    public class AllCardInfoListDto
    {
        /// <summary>
        /// XmlElement on an array writes each item directly under the root, with no wrapping
        /// element.
        /// </summary>
        [XmlElement(ElementName = "AllCardInfo", Namespace = "", IsNullable = false)]
        public AllCardInfoDto[] Items
        {
            get; set;
        }
    }
}
