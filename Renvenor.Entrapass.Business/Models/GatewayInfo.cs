using System.Collections.Generic;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A gateway (a row of the generic list of gateways): id, description and whether it is the
    /// corporate gateway, whose connections the operator may change.
    /// </summary>
    public class GatewayInfo
    {
        public GatewayInfo(SmartLinkDataRow row)
        {
            var info = new GenericInfo(row);
            ID = info.ID;
            Description = info.Description;
            IsCorporate = info["IsCorporate"] == "1";
        }

        public string ID { get; private set; }

        public string Description { get; private set; }

        public bool IsCorporate { get; private set; }

        /// <summary>
        /// The gateway's intrusion components once loaded (null until then).
        /// </summary>
        public List<LightComponentOfPanelComponentInfo> PanelComponents { get; set; }
    }
}
