/*
 * Declares the asynchronous contract for controllers: listing them, whole or for one connection,
 * CRUD by id, hierarchy links, live state and per-type properties. Every member returns a Task and
 * takes a CancellationToken last, so each call can be awaited and cancelled.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

    public interface IControllerManager
    {
        Task<IEnumerable<ControllerFieldModel>> GetListAsync(ControllerExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<ControllerFieldModel>> GetListAsync(
            int connectionId,
            ControllerExtraFieldType extraFields,
            CancellationToken cancellationToken);

        Task<ControllerModel> GetAsync(int controllerId, CancellationToken cancellationToken);

        /// <summary>
        /// Unlike UpdateAsync, adding needs the parent connectionId passed beside the model, so the
        /// caller has to know which connection the new controller belongs under.
        /// </summary>
        Task<bool> AddAsync(ControllerModel controller, int connectionId, CancellationToken cancellationToken);

        Task<bool> UpdateAsync(ControllerModel controller, CancellationToken cancellationToken);

        Task<bool> DeleteAsync(int controllerId, CancellationToken cancellationToken);

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int controllerId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes an array of controller ids and returns a sequence of states, so one call can cover
        /// several controllers.
        /// </summary>
        Task<IEnumerable<ControllerStateModel>> GetStateAsync(int[] controllerIds, CancellationToken cancellationToken);

        /// <summary>
        /// Same state query with an extra statusId argument in front of the id array.
        /// </summary>
        Task<IEnumerable<ControllerStateModel>> GetStateAsync(
            int statusId,
            int[] controllerIds,
            CancellationToken cancellationToken);

        /// <summary>
        /// Keyed by a KtType value rather than a controller id, so the properties belong to a
        /// controller type, not to one controller.
        /// </summary>
        Task<ControllerPropertiesModel> GetPropertiesAsync(KtType ktType, CancellationToken cancellationToken);
    }
}
