/*
 * Reads a root element whose text is one integer; for example, a ReloadControllerModuleFirmware
 * element containing 2 yields 2. Non-numeric text makes deserialization fail.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName="ReloadControllerModuleFirmware", IsNullable=false, Namespace="")]
    public class ReloadControllerModuleFirmwareDto
    {
        [XmlText]
        public int ReloadControllerModuleFirmware { get; set; }
    }
}
