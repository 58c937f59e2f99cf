/*
 * Adds a controller id and a controller type to the feature data inherited from
 * ComponentFeaturesDto, under a DeviceFeatures root element with no namespace.
 */
using System.Net.Http;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot("DeviceFeatures", Namespace = "", IsNullable = false)]
    public class DeviceFeaturesDto : ComponentFeaturesDto
    {
        /// <summary>
        /// This is a plain int with no ShouldSerialize method, so ControllerId is written even when
        /// unset and reads as 0 when the element is missing.
        /// </summary>
        private int controllerIdField;

        private EnumSerializer<ControllerTypes> controllerTypeField;

        [XmlElement("ControllerId")]
        public int ControllerId
        {
            get
            {
                return this.controllerIdField;
            }
            set
            {
                this.controllerIdField = value;
            }
        }

        [XmlElement("ControllerType")]
        public EnumSerializer<ControllerTypes> ControllerType
        {
            get
            {
                return this.controllerTypeField;
            }
            set
            {
                this.controllerTypeField = value;
            }
        }
    }
}
