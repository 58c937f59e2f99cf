/*
 * Adds blocking and shortcut overloads to IControllerService. Each synchronous method wraps the
 * matching Async call in a lambda passed to AsyncHelper.RunSync. Several Async overloads fill in
 * the Standard extra-field set or a default CancellationToken before delegating. Overloads that
 * take an IControllerModel or IConnectionModel read only its Id and short-circuit on null,
 * returning an empty sequence, null or false through Task.FromResult without calling the service.
 * The synchronous model-taking overloads route through those null-aware Async overloads, so they
 * share the same null handling.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
// ReSharper disable UnusedMember.Global

namespace Renvenor.Entrapass.SmartService.Client
{
    public static class ControllerServiceExtensions
    {
        public static IEnumerable<ControllerFieldModel> GetList(this IControllerService manager,
            ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard) =>
            AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));

        /// <summary>
        /// Supplies Standard so callers need no argument; the task comes straight from the service
        /// and is not awaited here.
        /// </summary>
        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerService manager) =>
            manager.GetListAsync(ControllerExtraFieldType.Standard);

        public static IEnumerable<ControllerFieldModel> GetList(this IControllerService manager, int connectionId,
            ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard) =>
            AsyncHelper.RunSync(() => manager.GetListAsync(connectionId, extraFields));

        /// <summary>
        /// With no token given, default(CancellationToken) is forwarded, which can never be
        /// cancelled.
        /// </summary>
        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerService manager,
            int connectionId, CancellationToken cancellationToken = default(CancellationToken)) =>
            manager.GetListAsync(connectionId, ControllerExtraFieldType.Standard, cancellationToken);

        /// <summary>
        /// C# prefers this overload for GetList(id) over the optional-parameter one above, because
        /// it needs no default substituted; both still request Standard fields.
        /// </summary>
        public static IEnumerable<ControllerFieldModel> GetList(this IControllerService manager, int connectionId) =>
            AsyncHelper.RunSync(() =>
                manager.GetListAsync(connectionId, ControllerExtraFieldType.Standard));


        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerService manager,
            IConnectionModel model, ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard,
            CancellationToken cancellationToken = default(CancellationToken)
        )
        {
            // A null connection yields an already completed empty sequence and no service call.
            // Otherwise only model.Id is sent, so a model with Id 7 lists the controllers of
            // connection 7.
            return model == null
                ? Task.FromResult(Enumerable.Empty<ControllerFieldModel>())
                : manager.GetListAsync(model.Id, extraFields, cancellationToken);
        }

        /// <summary>
        /// A token-less call binds here rather than to the overload above, since it needs no
        /// default substituted; it then passes default(CancellationToken) explicitly.
        /// </summary>
        public static Task<IEnumerable<ControllerFieldModel>> GetListAsync(this IControllerService manager,
            IConnectionModel model, ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard
        ) =>
            GetListAsync(manager, model, extraFields, default(CancellationToken));

        /// <summary>
        /// Goes through the null-aware overload, so a null model returns an empty sequence without
        /// reaching the service.
        /// </summary>
        public static IEnumerable<ControllerFieldModel> GetList(this IControllerService manager, IConnectionModel model,
            ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard) =>
            AsyncHelper.RunSync(() => GetListAsync(manager, model, extraFields));

        /// <summary>
        /// Passes every option, including the cancellation token, straight into GetListOwnerAsync
        /// inside the lambda.
        /// </summary>
        public static IEnumerable<ControllerFieldModel> GetListOwner(this IControllerService manager,
            int ownerId, bool includeUndefined = false,
            ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard, bool associateGroup = false,
            CancellationToken cancellationToken = default(CancellationToken)) =>
            AsyncHelper.RunSync(() => manager.GetListOwnerAsync(ownerId, includeUndefined, extraFields, associateGroup,
                cancellationToken));

        public static ControllerModel Get(this IControllerService manager, int controllerId) =>
            AsyncHelper.RunSync(() => manager.GetAsync(controllerId));

        /// <summary>
        /// A null controller completes with a null model. Otherwise the controller is fetched again
        /// by Id, so the result is whatever the service returns for that Id, not the instance
        /// passed in.
        /// </summary>
        public static Task<ControllerModel> GetAsync(this IControllerService manager, IControllerModel controller) =>
            controller == null
                ? Task.FromResult<ControllerModel>(null)
                : manager.GetAsync(controller.Id);

        /// <summary>
        /// Null input returns null here rather than reaching the service.
        /// </summary>
        public static ControllerModel Get(this IControllerService manager, IControllerModel controller) =>
            AsyncHelper.RunSync(() => GetAsync(manager, controller));

        public static IEnumerable<HierarchyModel> GetHierarchy(
            this IControllerService manager, int controllerId) =>
            AsyncHelper.RunSync(() => manager.GetHierarchyAsync(controllerId));

        /// <summary>
        /// Follows the same null rule as GetAsync: a null controller gives an empty hierarchy and
        /// no request is made.
        /// </summary>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IControllerService manager,
            IControllerModel controller, CancellationToken cancellationToken = default(CancellationToken)) =>
            controller == null
                ? Task.FromResult(Enumerable.Empty<HierarchyModel>())
                : manager.GetHierarchyAsync(controller.Id, cancellationToken);

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IControllerService manager,
            IControllerModel controller) =>
            GetHierarchyAsync(manager, controller, default(CancellationToken));

        public static IEnumerable<HierarchyModel> GetHierarchy(this IControllerService manager,
            IControllerModel controller) =>
            AsyncHelper.RunSync(() => GetHierarchyAsync(manager, controller));

        /// <summary>
        /// The ktType is forwarded unchanged; the properties returned depend on the service's
        /// handling of that type.
        /// </summary>
        public static ControllerPropertiesModel GetProperties(this IControllerService manager, KTTypes ktType) =>
            AsyncHelper.RunSync(() => manager.GetPropertiesAsync(ktType));

        public static IEnumerable<FirmwareModel> GetFirmware(this IControllerService service) =>
            AsyncHelper.RunSync(() => service.GetFirmwareAsync());


        public static IEnumerable<ReaderDriverModel> GetReaderDrivers(this IControllerService service,
            KTTypes ktType) =>
            AsyncHelper.RunSync(() => service.GetReaderDriversAsync(ktType));

        /// <summary>
        /// new CancellationToken() equals default and is never cancelled. A token supplied by the
        /// caller is captured by the lambda and passed on to the service.
        /// </summary>
        public static IEnumerable<DoorExitReaderInfoModel> GetDoorExitReaderInfos(this IControllerService service,
            int controllerId, CancellationToken cancellationToken = new CancellationToken()) =>
            AsyncHelper.RunSync(() => service.GetDoorExitReaderInfosAsync(controllerId, cancellationToken));

        public static bool Add(this IControllerService manager, ControllerModel controller) =>
            AsyncHelper.RunSync(() => manager.AddAsync(controller));

        public static bool Update(this IControllerService manager, ControllerModel controller) =>
            AsyncHelper.RunSync(() => manager.UpdateAsync(controller));

        /// <summary>
        /// Takes only the controller id; the bool comes from the service unchanged.
        /// </summary>
        public static bool UpdateFirmware(this IControllerService service,
            int controllerId) =>
            AsyncHelper.RunSync(() => service.UpdateFirmwareAsync(controllerId));

        public static bool UpdateModuleFirmware(this IControllerService service,
            int controllerId) =>
            AsyncHelper.RunSync(() => service.UpdateModuleFirmwareAsync(controllerId));

        public static bool Delete(this IControllerService manager, int controllerId) =>
            AsyncHelper.RunSync(() => manager.DeleteAsync(controllerId));

        /// <summary>
        /// A null controller yields false without calling DeleteAsync, so false can mean either
        /// that no model was given or that the service reported a failed delete.
        /// </summary>
        public static Task<bool> DeleteAsync(this IControllerService manager, IControllerModel controller) =>
            controller == null
                ? Task.FromResult(false)
                : manager.DeleteAsync(controller.Id);

        public static bool Delete(this IControllerService manager, IControllerModel controller) =>
            AsyncHelper.RunSync(() => DeleteAsync(manager, controller));

        /// <summary>
        /// Ktes calls are keyed by ktesId for get and delete, and take a full KtesModel for add and
        /// update.
        /// </summary>
        public static KtesModel GetKtes(this IControllerService manager, int ktesId) =>
            AsyncHelper.RunSync(() => manager.GetKtesAsync(ktesId));

        public static bool AddKtes(this IControllerService manager, KtesModel ktes) =>
            AsyncHelper.RunSync(() => manager.AddKtesAsync(ktes));

        public static bool UpdateKtes(this IControllerService manager, KtesModel ktes) =>
            AsyncHelper.RunSync(() => manager.UpdateKtesAsync(ktes));

        public static bool DeleteKtes(this IControllerService manager, int ktesId) =>
            AsyncHelper.RunSync(() => manager.DeleteKtesAsync(ktesId));
    }
}
