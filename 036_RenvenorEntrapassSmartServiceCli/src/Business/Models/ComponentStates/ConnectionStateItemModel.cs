/*
 * Reads a connection's state from the inherited Properties dictionary. COMMUNICATIONSTATE and
 * LOOPSTATE are decoded through the ComponentStateEnum converters, which give null for unlisted
 * codes, and SITERELOAD becomes a bool. Each property is recomputed from the dictionary every time
 * it is read.
 */
using System.Collections.Generic;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Connection state model.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates.ComponentStateItemModel" />
    public class ConnectionStateItemModel : ComponentStateItemModel
    {
        public CommunicationStateEnum? CommunicationState => ComponentStateEnum.ToCommunicationStateEnum(Properties.GetValueOrDefault("COMMUNICATIONSTATE"));
        public bool SiteReload => Properties.GetValueOrDefault("SITERELOAD").ToBoolean();
        public LoopStateEnum? LoopState => ComponentStateEnum.ToLoopStateEnum(Properties.GetValueOrDefault("LOOPSTATE"));
    }
}
