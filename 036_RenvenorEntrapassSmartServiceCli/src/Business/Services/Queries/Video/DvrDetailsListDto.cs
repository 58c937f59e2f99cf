/*
 * Holds a DVRDetailsList reply as its DVRDetails elements, which appear directly under the root
 * and fill Items in order.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DVRDetailsList", IsNullable = false)]
    public class DvrDetailsListDto
    {
        [XmlElement("DVRDetails")]
        public DvrDetailsDto[] Items { get; set; }
    }
}
