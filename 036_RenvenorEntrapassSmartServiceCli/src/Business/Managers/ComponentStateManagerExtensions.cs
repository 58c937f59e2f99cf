/*
 * Adds shorter overloads to IComponentStateManager. Each async form passes CancellationToken.None
 * to the manager's token-taking method, and each synchronous form runs that async form through
 * AsyncHelper.RunSync and returns the states.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
	public static class ComponentStateManagerExtensions
    {
        #region GetComponentStatesAsync

        /// <summary>
        /// Passes ids to the manager unchanged; no cancellation is possible through this overload.
        /// </summary>
        public static Task<IEnumerable<IComponentStateModelBase>> GetComponentStatesAsync(this IComponentStateManager manager, int[] ids)
        {
            return manager.GetComponentStatesAsync(ids, CancellationToken.None);
        }

        public static IEnumerable<IComponentStateModelBase> GetComponentStates(this IComponentStateManager manager, int[] ids)
        {
            return AsyncHelper.RunSync(() => manager.GetComponentStatesAsync(ids));
        }

        public static Task<IEnumerable<IComponentStateModelBase>> GetComponentStatesAsync(this IComponentStateManager manager, int statusId, int[] ids)
        {
            return manager.GetComponentStatesAsync(statusId, ids, CancellationToken.None);
        }

        /// <summary>
        /// For statusId 2 and ids {1, 3}, this ends at manager.GetComponentStatesAsync(2, {1, 3},
        /// CancellationToken.None) and returns that call's states.
        /// </summary>
        public static IEnumerable<IComponentStateModelBase> GetComponentStates(this IComponentStateManager manager, int statusId, int[] ids)
        {
            return AsyncHelper.RunSync(() => manager.GetComponentStatesAsync(statusId, ids));
        }

        #endregion GetComponentStatesAsync
    }
}
