/*
 * Reads a gateway's state from the inherited Properties dictionary. The communication and NCC
 * states are decoded through ComponentStateEnum, and the two reload flags become bools.
 */
using System.Collections.Generic;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Gateway state model.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates.ComponentStateItemModel" />
    public class GatewayStateItemModel : ComponentStateItemModel
    {
        public CommunicationStateEnum? CommunicationState => ComponentStateEnum.ToCommunicationStateEnum(Properties.GetValueOrDefault("COMMUNICATIONSTATE"));

        public bool ServerReload => Properties.GetValueOrDefault("SERVERRELOAD").ToBoolean();

        public bool WorkstationReload => Properties.GetValueOrDefault("WORKSTATIONRELOAD").ToBoolean();

        /// <summary>
        /// NCCSTATE reuses the loop-state converter, so it accepts OK, TROUBLE and FAILURE.
        /// </summary>
        public LoopStateEnum? NccState => ComponentStateEnum.ToLoopStateEnum(Properties.GetValueOrDefault("NCCSTATE"));
    }
}
