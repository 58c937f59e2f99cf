/*
 * Reads a guard tour's state. GUARDTOUREXIST is converted to a bool, and STATE and RUNNINGSTATE
 * are decoded separately by ComponentStateEnum, each giving null when its code is not listed.
 */
using System.Collections.Generic;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Guardtour state model.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates.ComponentStateItemModel" />
    public class GuardTourStateItemModel : ComponentStateItemModel
    {
        public bool GuardTourExist => Properties.GetValueOrDefault("GUARDTOUREXIST").ToBoolean();

        public GuardTourState? State => ComponentStateEnum.ToGuardTourState(Properties.GetValueOrDefault("STATE"));

        public GuardTourRunningState? RunningState => ComponentStateEnum.ToGuardTourRunningState(Properties.GetValueOrDefault("RUNNINGSTATE"));
    }
}
