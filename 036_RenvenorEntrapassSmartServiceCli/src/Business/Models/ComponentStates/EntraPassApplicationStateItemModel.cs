/*
 * Exposes the EntraPass application's communication state by decoding its COMMUNICATIONSTATE
 * entry. Only OK and FAILURE are recognised, and any other code yields null.
 */
using System.Collections.Generic;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Enctrapass App state model.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates.ComponentStateItemModel" />
    public class EntraPassApplicationStateItemModel : ComponentStateItemModel
    {
        public CommunicationStateEnum? CommunicationState => ComponentStateEnum.ToCommunicationStateEnum(Properties.GetValueOrDefault("COMMUNICATIONSTATE"));
    }
}
