/*
 * Root Barcodes element whose Barcode children each become one Items entry, with no wrapping
 * element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Barcodes", Namespace = "", IsNullable = false)]
    public class BarcodesDto
    {
        [XmlElement(ElementName = "Barcode", Namespace = "", IsNullable = false)]
        public BarcodeDto[] Items
        {
            get; set;
        }
    }
}
