/*
 * Collects the Firmware elements of a Firmwares response, each a FirmwareDto, into Items, with no
 * wrapper between root and items.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Firmwares", Namespace="", IsNullable=false)]
    public class FirmwaresDto {
        
        [System.Xml.Serialization.XmlElementAttribute("Firmware")]
        public FirmwareDto[] Items { get; set; }
    }
}
