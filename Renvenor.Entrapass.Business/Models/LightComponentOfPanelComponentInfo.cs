using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models.Interfaces;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An intrusion panel's component (partition, zone, output…) as the intrusion screen and the maps
    /// show it, with its last read state.
    /// </summary>
    public class LightComponentOfPanelComponentInfo : IRefreshable
    {
        public LightComponentOfPanelComponentInfo(PanelComponentType type)
        {
            Type = type;
        }

        public PanelComponentType Type { get; private set; }

        /// <summary>
        /// The component's subtype; the server's component lists carry none, so 0.
        /// </summary>
        public int SubType { get; set; }

        public string ID { get; set; }

        public bool IsPinned { get; set; }

        public bool IsMonitored { get; set; }

        public string Description { get; set; }

        public string Object { get; set; }

        /// <summary>
        /// The id of the gateway the component was loaded under.
        /// </summary>
        public string Owner { get; set; }

        public ComponentStateInfo ComponentState { get; private set; }

        public void Refresh(ComponentStateInfo componentStateInfo)
        {
            ComponentState = componentStateInfo;
        }
    }
}
