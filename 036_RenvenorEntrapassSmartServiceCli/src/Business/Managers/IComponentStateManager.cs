/*
 * Component state contract: fetches state models for an array of component ids.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Models;

    public interface IComponentStateManager
    {
        Task<IEnumerable<IComponentStateModelBase>> GetComponentStatesAsync(int[] ids, CancellationToken cancellationToken);
        /// <summary>
        /// This second overload also takes a status id alongside the ids.
        /// </summary>
        Task<IEnumerable<IComponentStateModelBase>> GetComponentStatesAsync(int statusId, int[] ids, CancellationToken cancellationToken);
    }
}
