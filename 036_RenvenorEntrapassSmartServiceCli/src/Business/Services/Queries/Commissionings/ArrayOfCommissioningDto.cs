/*
 * Wraps the list reply of the Commissionings endpoint. With XmlElement on the array, each
 * Commissioning element sits directly under the Commissionings root, with no wrapper element
 * around the items.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Commissionings", IsNullable = true)]
    public class ArrayOfCommissioningDto
    {
        [XmlElement(ElementName = "Commissioning")]
        public CommissioningDto[] Items
        {
            get;
            set;
        }
    }
}
