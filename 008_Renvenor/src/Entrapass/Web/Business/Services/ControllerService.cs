/*
 * Exposes controller operations from the SmartService client context. These cover listing,
 * reading, adding, updating and deleting controllers, along with their properties, firmware,
 * reader drivers and KtesModel records, resets and firmware updates. Most methods forward one
 * awaited call to the context's Controller section. The door list uses the Door section, and
 * GetDevicesAsync combines the Door, Input and Relay sections into one mixed list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access controllers
    /// </summary>
    public class ControllerService
    {
        /// <summary>
        /// The shared client context; unlike the other services, this one uses its Controller,
        /// Door, Input and Relay sections.
        /// </summary>
        private readonly ISmartServiceContext context;

        public ControllerService(ISmartServiceContext context)
        {
            this.context = context;
        }

        public async Task<IEnumerable<ControllerFieldModel>> GetListAsync(CancellationToken cancellationToken)
        {
            // The token is passed by name, so any optional client parameters in between keep their
            // defaults.
            return await context.Controller.GetListAsync(cancellationToken: cancellationToken);
        }

        public async Task<IEnumerable<ControllerFieldModel>> GetListOwnerAsync(int ownerId, CancellationToken cancellationToken)
        {
            // Lists the controllers that belong to the given owner id.
            return await context.Controller.GetListOwnerAsync(ownerId, cancellationToken: cancellationToken);
        }

        public async Task<ControllerModel> GetAsync(int controllerId, CancellationToken cancellationToken)
        {
            return await context.Controller.GetAsync(controllerId, cancellationToken);
        }

        /// <summary>
        /// The doors wired to the controller.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetControllerDoorsAsync(int controllerId, CancellationToken cancellationToken)
        {
            // Uses the Door section's plain list call with the controller id, not the owner list
            // that GetDevicesAsync uses.
            return await context.Door.GetListAsync(controllerId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// The doors, inputs and relays of the controller (its owned lists, undefined ones included).
        /// </summary>
        public async Task<IEnumerable<ModelBase>> GetDevicesAsync(int controllerId, CancellationToken cancellationToken)
        {
            // The three calls run one after another, each awaited before the next starts, so a
            // failure or cancellation in any of them stops the rest and nothing partial is
            // returned.
            var doors = await context.Door.GetListOwnerAsync(controllerId, true, cancellationToken: cancellationToken);
            var inputs = await context.Input.GetListOwnerAsync(controllerId, true, cancellationToken: cancellationToken);
            var relays = await context.Relay.GetListOwnerAsync(controllerId, true, cancellationToken: cancellationToken);
            // Cast<ModelBase> gives the concatenation a common element type, and ToList fixes the
            // order as doors, then inputs, then relays. For example, 2 doors, 4 inputs and 1 relay
            // give 7 items in that order.
            return doors.Cast<ModelBase>().Concat(inputs).Concat(relays).ToList();
        }

        public async Task<IEnumerable<DoorExitReaderInfoModel>> GetDoorExitReaderInfosAsync(int controllerId, CancellationToken cancellationToken)
        {
            return await context.Controller.GetDoorExitReaderInfosAsync(controllerId, cancellationToken);
        }

        /// <summary>
        /// Properties are looked up by a KTTypes value rather than by a controller id.
        /// </summary>
        public async Task<ControllerPropertiesModel> GetPropertiesAsync(KTTypes ktType, CancellationToken cancellationToken)
        {
            return await context.Controller.GetPropertiesAsync(ktType, cancellationToken);
        }

        public async Task<IEnumerable<FirmwareModel>> GetFirmwareAsync(CancellationToken cancellationToken)
        {
            return await context.Controller.GetFirmwareAsync(cancellationToken);
        }

        /// <summary>
        /// Reader drivers are likewise looked up by a KTTypes value.
        /// </summary>
        public async Task<IEnumerable<ReaderDriverModel>> GetReaderDriversAsync(KTTypes ktType, CancellationToken cancellationToken)
        {
            return await context.Controller.GetReaderDriversAsync(ktType, cancellationToken);
        }

        public async Task<bool> AddAsync(ControllerModel controller, CancellationToken cancellationToken)
        {
            return await context.Controller.AddAsync(controller, cancellationToken);
        }

        public async Task<bool> UpdateAsync(ControllerModel controller, CancellationToken cancellationToken)
        {
            return await context.Controller.UpdateAsync(controller, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int controllerId, CancellationToken cancellationToken)
        {
            return await context.Controller.DeleteAsync(controllerId, cancellationToken);
        }

        /// <summary>
        /// Reads a KtesModel by ktesId, not by a controller id; UpdateKtesAsync writes such a model
        /// back.
        /// </summary>
        public async Task<KtesModel> GetKtesAsync(int ktesId, CancellationToken cancellationToken)
        {
            return await context.Controller.GetKtesAsync(ktesId, cancellationToken);
        }

        public async Task<bool> UpdateKtesAsync(KtesModel ktes, CancellationToken cancellationToken)
        {
            return await context.Controller.UpdateKtesAsync(ktes, cancellationToken);
        }

        /// <summary>
        /// SoftResetAsync and HardResetAsync each send one request for the controller id and return
        /// the client's boolean.
        /// </summary>
        public async Task<bool> SoftResetAsync(int controllerId, CancellationToken cancellationToken)
        {
            return await context.Controller.SoftResetAsync(controllerId, cancellationToken);
        }

        public async Task<bool> HardResetAsync(int controllerId, CancellationToken cancellationToken)
        {
            return await context.Controller.HardResetAsync(controllerId, cancellationToken);
        }

        /// <summary>
        /// Named UpdateControllerFirmwareAsync here, but it forwards to the client's
        /// UpdateFirmwareAsync; UpdateModuleFirmwareAsync below makes its own client call with the
        /// same controller id.
        /// </summary>
        public async Task<bool> UpdateControllerFirmwareAsync(int controllerId, CancellationToken cancellationToken)
        {
            return await context.Controller.UpdateFirmwareAsync(controllerId, cancellationToken);
        }

        public async Task<bool> UpdateModuleFirmwareAsync(int controllerId, CancellationToken cancellationToken)
        {
            return await context.Controller.UpdateModuleFirmwareAsync(controllerId, cancellationToken);
        }
    }
}
