/*
 * Reads and changes controllers and KTES records, and sends controller commands such as resets and
 * firmware reloads. Every method builds one query, runs it through the shared command handler, and
 * then either maps the answer to models or passes on the handler's result. Most queries take ids
 * as invariant text, while the list, read and delete queries take them as ints. Add methods write
 * the new id back onto the given model and return true.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;
using ControllerDto = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers.ControllerDto;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class ControllerService : ServiceBase, IControllerService
    {
        public ControllerService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Lists every controller; the extra field flags become the string array carried by the
        /// list options.
        /// </summary>
        public async Task<IEnumerable<ControllerFieldModel>> GetListAsync(ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ControllerFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Controller) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Lists the controllers of one connection through the "owner by" query; GetListOwnerAsync
        /// uses the plain owner query instead.
        /// </summary>
        public async Task<IEnumerable<ControllerFieldModel>> GetListAsync(int connectionId, ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ControllerFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerByCommandQuery(new ListOwnerOptions(ComponentType.Controller, connectionId) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ControllerFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard, bool associateGroup = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            // includeUndefined and associateGroup are off by default and are passed to the list
            // options as given.
            var options = new ListOwnerOptions(ComponentType.Controller, ownerId) { IncludeUndefined = includeUndefined, AssociateGroup = associateGroup, ExtraFields = extraFields.ToStringArray() };
            return Map<IEnumerable<ControllerFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(options), cancellationToken).ConfigureAwait(false));
        }

        public async Task<ControllerModel> GetAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<ControllerModel>(await CommandHandler.ExecuteGetAsync(new GetControllerByIdCommandQuery(controllerId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The hierarchy query gets the controller id and null as its second argument.
        /// </summary>
        public async Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<HierarchyModel>>(await CommandHandler.ExecuteGetAsync(new GetHierarchyCommandQuery(controllerId, null), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The KTTypes value is sent as its underlying int, as in GetReaderDriversAsync.
        /// </summary>
        public async Task<ControllerPropertiesModel> GetPropertiesAsync(KTTypes ktType, CancellationToken cancellationToken = default(CancellationToken))
            => Map<ControllerPropertiesModel>(await CommandHandler.ExecuteGetAsync(new GetControllerPropertiesCommandQuery((int)ktType), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<FirmwareModel>> GetFirmwareAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<FirmwareModel>>(await CommandHandler.ExecuteGetAsync(new GetFirmwareListCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ReaderDriverModel>> GetReaderDriversAsync(KTTypes ktType, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ReaderDriverModel>>(await CommandHandler.ExecuteGetAsync(new GetReaderDriverCommandQuery((int)ktType), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// This query takes the controller id as invariant text, where GetAsync passes the int.
        /// </summary>
        public async Task<IEnumerable<DoorExitReaderInfoModel>> GetDoorExitReaderInfosAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorExitReaderInfoModel>>(await CommandHandler.ExecuteGetAsync(new GetDoorExitReaderInfosCommandQuery(controllerId.ToStringInvariant()), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The controller is added to its connection; the id it gets is set on the model.
        /// </summary>
        public async Task<bool> AddAsync(ControllerModel controller, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A controller with no ConnectionId is added under "0". The id returned by the handler
            // replaces the model's Id, and true is returned whenever the call completes.
            controller.Id = await CommandHandler.ExecuteAddAsync(new AddControllerToSiteCommandQuery((controller.ConnectionId ?? 0).ToStringInvariant(), Map<ControllerDto>(controller)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> UpdateAsync(ControllerModel controller, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateControllerCommandQuery(controller.Id.ToStringInvariant(), Map<ControllerDto>(controller)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The firmware reload is sent as an update query, and its bool is returned as is.
        /// </summary>
        public async Task<bool> UpdateFirmwareAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new ControllerReloadFirmwareCommandQuery(controllerId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        public Task<bool> DeleteAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteControllerCommandQuery(controllerId), cancellationToken);

        public async Task<KtesModel> GetKtesAsync(int ktesId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<KtesModel>(await CommandHandler.ExecuteGetAsync(new GetKTESByIDCommandQuery(ktesId), cancellationToken).ConfigureAwait(false));

        public async Task<bool> AddKtesAsync(KtesModel ktes, CancellationToken cancellationToken = default(CancellationToken))
        {
            // KTES records are added the same way as controllers: a null ParentId is sent as "0",
            // and the new id is set on the model.
            ktes.Id = await CommandHandler.ExecuteAddAsync(new AddKTESCommandQuery((ktes.ParentId ?? 0).ToStringInvariant(), Map<KTESDto>(ktes)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> UpdateKtesAsync(KtesModel ktes, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateKTESCommandQuery(ktes.Id.ToStringInvariant(), Map<KTESDto>(ktes)), cancellationToken).ConfigureAwait(false);

        public Task<bool> DeleteKtesAsync(int ktesId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteKTESCommandQuery(ktesId), cancellationToken);

        /// <summary>
        /// Soft and hard reset are both update queries that carry only the controller id as
        /// invariant text; the handler's bool is returned.
        /// </summary>
        public async Task<bool> SoftResetAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new ControllerSoftResetCommandQuery(controllerId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        public async Task<bool> HardResetAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new ControllerHardResetCommandQuery(controllerId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The module firmware reload takes the int id. Its result is disposed right after the call
        /// instead of being read, and true is returned whenever the call completes.
        /// </summary>
        public async Task<bool> UpdateModuleFirmwareAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            (await CommandHandler.ExecuteUpdateAsync(new ReloadControllerModuleFirmwareCommandQuery(controllerId), cancellationToken).ConfigureAwait(false)).Dispose();
            return true;
        }
    }
}
