/*
 * Maps a DVRDetailsList root whose DVRDetails children go straight into Items; because XmlElement
 * sits on the array, no wrapper element comes between the root and the items.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DVRDetailsList", IsNullable = false, Namespace = "")]
    public class DVRDetailsListDto
    {
        [XmlElement(ElementName = "DVRDetails", IsNullable = false, Namespace = "")]
        public DVRDetailsDto[] Items { get; set; }
    }
}
