/*
 * Describes one firmware entry on top of DataComponentDto: controller type, firmware type,
 * description and version. The two type fields wrap business enums in a nullable EnumSerializer,
 * so each one is left out of the XML when unset.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    using BusinessModels = Renvenor.Entrapass.SmartService.Client.Business.Models;
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Firmware", Namespace="", IsNullable=false)]
    public class FirmwareDto : DataComponentDto {
        
        /// <summary>
        /// ControllerType is written only when HasValue is true; the enum it wraps comes from the
        /// business models alias.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ControllerType")]
        public EnumSerializer<BusinessModels.ControllerTypes>? ControllerType { get; set; }

        public bool ShouldSerializeControllerType()
        {
            return ControllerType.HasValue;
        }

        /// <summary>
        /// FirmwareType follows the same HasValue rule as ControllerType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FirmwareType")]
        public EnumSerializer<BusinessModels.FirmwareTypes>? FirmwareType { get; set; }

        public bool ShouldSerializeFirmwareType()
        {
            return FirmwareType.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("FirmwareDescription")]
        public string FirmwareDescription { get; set; }

        /// <summary>
        /// Description and version are plain strings and are omitted when null.
        /// </summary>
        public bool ShouldSerializeFirmwareDescription()
        {
            return FirmwareDescription != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("FirmwareVersion")]
        public string FirmwareVersion { get; set; }

        public bool ShouldSerializeFirmwareVersion()
        {
            return FirmwareVersion != null;
        }
    }
}
