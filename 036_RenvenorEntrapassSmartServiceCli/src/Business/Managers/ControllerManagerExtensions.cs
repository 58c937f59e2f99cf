/*
 * Adds convenience overloads to IControllerManager for listing, reading, adding, updating and
 * deleting controllers, and for reading their hierarchy, state and properties. Each overload fills
 * in defaults (CancellationToken.None, ControllerExtraFieldType.Standard) or turns a model into
 * its Id, then calls another overload, ending at a signature that no extension here declares and
 * so is served by the manager itself. Each synchronous form passes a lambda or method group for
 * its async twin to AsyncHelper.RunSync and returns that result. No state is kept between calls,
 * so the methods can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

#pragma warning disable 1591

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Extension methods the controller manager.
    /// </summary>
    public static class ControllerManagerExtensions
    {
        /// Get
        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager, ControllerExtraFieldType extraFields)
        {
            // No extension here takes (ControllerExtraFieldType, CancellationToken), so this call
            // binds to the manager's own method rather than back into this class.
            return manager.GetListAsync(extraFields, CancellationToken.None);
        }

        public static IEnumerable<ControllerFieldModel> GetList(this IControllerManager manager, ControllerExtraFieldType extraFields)
        {
            // The synchronous list call with an explicit field set; it goes through the overload
            // above and so never passes a cancellation token.
            return AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));
        }

        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager, CancellationToken cancellationToken)
        {
            // Omitting the field set means ControllerExtraFieldType.Standard, the same default
            // used by every list overload below that lacks that argument.
            return manager.GetListAsync(ControllerExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager)
        {
            // This chains through two overloads: the Standard field set is added first, and the
            // CancellationToken.None is added by the overload at the top of this class.
            return manager.GetListAsync(ControllerExtraFieldType.Standard);
        }

        public static IEnumerable<ControllerFieldModel> GetList(this IControllerManager manager)
        {
            // The method group binds to the parameterless extension just above, so the synchronous
            // result is the Standard field list with no cancellation.
            return AsyncHelper.RunSync(manager.GetListAsync);
        }


        /// Get/connectionId
        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager, int connectionId, ControllerExtraFieldType extraFields)
        {
            // The connection id is passed through unchanged; this class does not check its range.
            return manager.GetListAsync(connectionId, extraFields, CancellationToken.None);
        }

        public static IEnumerable<ControllerFieldModel> GetList(this IControllerManager manager, int connectionId, ControllerExtraFieldType extraFields)
        {
            // Blocks on the connection-filtered list for the given field set.
            return AsyncHelper.RunSync(() => manager.GetListAsync(connectionId, extraFields));
        }

        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager, int connectionId, CancellationToken cancellationToken)
        {
            // This is the same Standard default as the unfiltered lists, applied to one
            // connection.
            return manager.GetListAsync(connectionId, ControllerExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager, int connectionId)
        {
            // Unlike the unfiltered parameterless overload, this one supplies both defaults in a
            // single call straight to the three-argument method.
            return manager.GetListAsync(connectionId, ControllerExtraFieldType.Standard, CancellationToken.None);
        }

        public static IEnumerable<ControllerFieldModel> GetList(this IControllerManager manager, int connectionId)
        {
            // Synchronous form for one connection id with Standard fields.
            return AsyncHelper.RunSync(() => manager.GetListAsync(connectionId));
        }


        /// Get/connection
        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager, IConnectionModel model, ControllerExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // A null connection returns an already-completed task holding an empty sequence, so no
            // request is made and callers can enumerate the result without a null check.
            return model == null 
                ? Task.FromResult(Enumerable.Empty<ControllerFieldModel>()) 
                : manager.GetListAsync(model.Id, extraFields, cancellationToken);
        }

        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerManager manager, IConnectionModel model, ControllerExtraFieldType extraFields)
        {
            // Keeps the null-connection handling above, because it delegates to that overload and
            // does not read model.Id itself.
            return manager.GetListAsync(model, extraFields, CancellationToken.None);
        }

        public static IEnumerable<ControllerFieldModel> GetList(this IControllerManager manager, IConnectionModel model, ControllerExtraFieldType extraFields)
        {
            // Because of the null check in the overload it reaches, a null connection here yields
            // an empty list rather than an exception.
            return AsyncHelper.RunSync(() => manager.GetListAsync(model, extraFields));
        }


        /// Get/controllerId
        public static Task<ControllerModel> GetAsync(this IControllerManager manager, int controllerId)
        {
            // Fetches one controller by id with no cancellation.
            return manager.GetAsync(controllerId, CancellationToken.None);
        }

        public static ControllerModel Get(this IControllerManager manager, int controllerId)
        {
            // Synchronous single-controller fetch by id.
            return AsyncHelper.RunSync(() => manager.GetAsync(controllerId));
        }


        /// Get/controller
        public static Task<ControllerModel> GetAsync(this IControllerManager manager, IControllerModel controller, CancellationToken cancellationToken)
        {
            // Only the Id of the passed controller is used; the manager receives the id and not
            // the model.
            return manager.GetAsync(controller.Id, cancellationToken);
        }

        public static Task<ControllerModel> GetAsync(this IControllerManager manager, IControllerModel controller)
        {
            // Passes the whole controller model on, so the Id is read in the overload above.
            return manager.GetAsync(controller, CancellationToken.None);
        }

        public static ControllerModel Get(this IControllerManager manager, IControllerModel controller)
        {
            // Synchronous form of the fetch by controller model.
            return AsyncHelper.RunSync(() => manager.GetAsync(controller));
        }


        /// Add/controller
        public static Task<bool> AddAsync(this IControllerManager manager, ControllerModel controller, int connectionId)
        {
            // The connectionId names the connection to add the controller under; the bool comes
            // straight from the manager.
            return manager.AddAsync(controller, connectionId, CancellationToken.None);
        }

        public static bool Add(this IControllerManager manager, ControllerModel controller, int connectionId)
        {
            // Synchronous add that returns the manager's bool result.
            return AsyncHelper.RunSync(() => manager.AddAsync(controller, connectionId));
        }


        /// Update/controller
        public static Task<bool> UpdateAsync(this IControllerManager manager, ControllerModel controller)
        {
            // The whole ControllerModel is sent, because the update takes the model and not an id.
            return manager.UpdateAsync(controller, CancellationToken.None);
        }

        public static bool Update(this IControllerManager manager, ControllerModel controller)
        {
            // Synchronous update that returns the manager's bool result.
            return AsyncHelper.RunSync(() => manager.UpdateAsync(controller));
        }


        /// Delete/controllerId
        public static Task<bool> DeleteAsync(this IControllerManager manager, int controllerId)
        {
            // Deletes by id without cancellation.
            return manager.DeleteAsync(controllerId, CancellationToken.None);
        }

        public static bool Delete(this IControllerManager manager, int controllerId)
        {
            // Synchronous delete by id.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(controllerId));
        }


        /// Delete/controller
        public static Task<bool> DeleteAsync(this IControllerManager manager, IControllerModel controller, CancellationToken cancellationToken)
        {
            // The method is not async, so a null controller throws ArgumentNullException directly
            // from this call instead of coming back as a faulted Task.
            if (controller == null) { throw new System.ArgumentNullException(nameof(controller)); }
            // After the null check, only the Id is forwarded to the manager's id-based delete.
            return manager.DeleteAsync(controller.Id, cancellationToken);
        }

        public static Task<bool> DeleteAsync(this IControllerManager manager, IControllerModel controller)
        {
            // Goes through the checked overload above, so the null guard applies here as well.
            return manager.DeleteAsync(controller, CancellationToken.None);
        }

        public static bool Delete(this IControllerManager manager, IControllerModel controller)
        {
            // A null controller throws inside the lambda handed to RunSync.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(controller));
        }


        /// Hierarchy/controllerId
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IControllerManager manager, int controllerId)
        {
            // Hierarchy lookup by controller id with no cancellation.
            return manager.GetHierarchyAsync(controllerId, CancellationToken.None);
        }

        public static IEnumerable<HierarchyModel> GetHierarchy(this IControllerManager manager, int controllerId)
        {
            // Synchronous hierarchy lookup by id.
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(controllerId));
        }


        /// Hierarchy/controller
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IControllerManager manager, IControllerModel controller, CancellationToken cancellationToken)
        {
            // Like the connection list, a null controller gives a completed empty sequence rather
            // than an exception.
            return controller == null 
                ? Task.FromResult(Enumerable.Empty<HierarchyModel>()) 
                : manager.GetHierarchyAsync(controller.Id, cancellationToken);
        }

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IControllerManager manager, IControllerModel controller)
        {
            // Inherits the null-to-empty behaviour from the overload above.
            return manager.GetHierarchyAsync(controller, CancellationToken.None);
        }

        public static IEnumerable<HierarchyModel> GetHierarchy(this IControllerManager manager, IControllerModel controller)
        {
            // Synchronous hierarchy lookup by model; a null controller returns an empty sequence.
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(controller));
        }


        /// State/controllerIds
        public static Task<IEnumerable<ControllerStateModel>> GetStateAsync(this IControllerManager manager, int[] controllerIds)
        {
            // The id array is passed through as given, including when it is empty.
            return manager.GetStateAsync(controllerIds, CancellationToken.None);
        }

        public static IEnumerable<ControllerStateModel> GetState(this IControllerManager manager, int[] controllerIds)
        {
            // Synchronous state query for the given ids.
            return AsyncHelper.RunSync(() => manager.GetStateAsync(controllerIds));
        }


        /// State/controllers
        public static Task<IEnumerable<ControllerStateModel>> GetStateAsync(this IControllerManager manager, IControllerModel[] controllers, CancellationToken cancellationToken)
        {
            // Select keeps the array order and any duplicates, so {A(3), B(7), A(3)} becomes [3,
            // 7, 3]. ToArray makes a new array, so later changes to the models do not affect the
            // request, and a null array throws ArgumentNullException from Select.
            return manager.GetStateAsync(controllers.Select(controller => controller.Id).ToArray(), cancellationToken);
        }

        public static Task<IEnumerable<ControllerStateModel>> GetStateAsync(this IControllerManager manager, IControllerModel[] controllers)
        {
            // Adds CancellationToken.None and reuses the projection above.
            return manager.GetStateAsync(controllers, CancellationToken.None);
        }

        public static IEnumerable<ControllerStateModel> GetState(this IControllerManager manager, IControllerModel[] controllers)
        {
            // Synchronous state query by controller models.
            return AsyncHelper.RunSync(() => manager.GetStateAsync(controllers));
        }


        /// State/controllerIds
        public static Task<IEnumerable<ControllerStateModel>> GetStateAsync(this IControllerManager manager, int statusId, int[] controllerIds)
        {
            // Same as the id-array query, with a leading statusId passed to the manager unchanged.
            return manager.GetStateAsync(statusId, controllerIds, CancellationToken.None);
        }

        public static IEnumerable<ControllerStateModel> GetState(this IControllerManager manager, int statusId, int[] controllerIds)
        {
            // Synchronous state query filtered by statusId.
            return AsyncHelper.RunSync(() => manager.GetStateAsync(statusId, controllerIds));
        }


        /// State/controllers
        public static Task<IEnumerable<ControllerStateModel>> GetStateAsync(this IControllerManager manager, int statusId, IControllerModel[] controllers, CancellationToken cancellationToken)
        {
            // Same order-preserving projection as the overload without a statusId; statusId is not
            // changed.
            return manager.GetStateAsync(statusId, controllers.Select(controller => controller.Id).ToArray(), cancellationToken);
        }

        public static Task<IEnumerable<ControllerStateModel>> GetStateAsync(this IControllerManager manager, int statusId, IControllerModel[] controllers)
        {
            // Adds CancellationToken.None to the statusId and controller form.
            return manager.GetStateAsync(statusId, controllers, CancellationToken.None);
        }

        public static IEnumerable<ControllerStateModel> GetState(this IControllerManager manager, int statusId, IControllerModel[] controllers)
        {
            // Synchronous state query by statusId and controller models.
            return AsyncHelper.RunSync(() => manager.GetStateAsync(statusId, controllers));
        }


        /// GetProperties
        public static Task<ControllerPropertiesModel> GetPropertiesAsync(this IControllerManager manager, KtType ktType)
        {
            // Requests the properties for the given KtType with no cancellation.
            return manager.GetPropertiesAsync(ktType, CancellationToken.None);
        }

        public static ControllerPropertiesModel GetProperties(this IControllerManager manager, KtType ktType)
        {
            // Synchronous properties lookup for the given KtType.
            return AsyncHelper.RunSync(() => manager.GetPropertiesAsync(ktType));
        }
    }
}
