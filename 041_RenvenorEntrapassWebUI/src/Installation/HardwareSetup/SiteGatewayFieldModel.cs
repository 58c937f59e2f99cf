/*
 * One entry of the combined site and gateway list, tagged by Type; only gateway entries carry
 * GSIType.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using GatewayType = Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways.GatewayType;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup
{
    public class SiteGatewayFieldModel : ModelBase
    {
        public SiteGatewayFieldModel()
        {
        }
        public SiteGatewayFieldModel(int id, string description)
        {
        }

        public int Id { get; set; }

        public string Description { get; set; }
        
        public SiteOrGateway Type { get; set; }

        public GatewayType? GSIType { get; set; }

        /// <summary>
        /// A missing GSIType counts as UgsiOnline, so null and UgsiOnline give false and any other
        /// gateway type gives true.
        /// </summary>
        public bool IsGlobalGateway => (GSIType ?? GatewayType.UgsiOnline) != GatewayType.UgsiOnline;
    }
}
