/*
 * Manages device associations on a remote service, sending each read and write through a
 * CommandHandler built over the shared ISmartService, which every service call also receives.
 * Lists come two ways: from the generic list call, as field dictionaries mapped to models, or per
 * device, by reading the device's component links, keeping the device-association links and
 * fetching each association in batches of five concurrent requests. The add and update overloads
 * that take a device map first set the association's item ids from the map keys. They then set the
 * commissioning state to not-done for each device whose state is None, and only then send the
 * association.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class DeviceAssociationManager : IDeviceAssociationManager
    {
        private readonly ISmartService smartService;
        private readonly IDeviceAssociationService deviceAssociationService;
        private readonly IGenericService genericService;
        private readonly IObjectLinkService objectLinkService;
        private readonly CommandHandler commandHandler;
        private readonly ICommissioningService commissioningService;

        /// <summary>
        /// Uses the static Current instance of each service; the other constructor takes them as
        /// arguments.
        /// </summary>
        public DeviceAssociationManager(ISmartService smartService) :
            this(smartService, DeviceAssociationService.Current, GenericService.Current, ObjectLinkService.Current, CommissioningService.Current)
        {
        }

        public DeviceAssociationManager(ISmartService smartService, IDeviceAssociationService deviceAssociationService, IGenericService genericService, IObjectLinkService objectLinkService, ICommissioningService commissioningService)
        {
            this.smartService = smartService;
            this.deviceAssociationService = deviceAssociationService;
            this.genericService = genericService;
            this.objectLinkService = objectLinkService;
            this.commissioningService = commissioningService;
            // The handler wraps the same smart service that every service call is given, so each
            // manager has exactly one handler.
            this.commandHandler = new CommandHandler(this.smartService);
        }

        /// <summary>
        /// The requested extra fields go into list options for the DeviceAssociation component, and
        /// each returned field dictionary is mapped to a model.
        /// </summary>
        public async Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(DeviceAssociationExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            ListOptions options = new ListOptions(ComponentType.DeviceAssociation)
            {
                ExtraFields = extraFields.ToStringArray()
            };

            IEnumerable<IDictionary<string, string>> results = await this.commandHandler.GetDefaultGetCommandHandler(ct => this.genericService.GetListAsync(this.smartService, options, cancellationToken))
                                                                .ExecuteAsync(cancellationToken)
                                                                .ConfigureAwait(false);

            // ToArray runs the mapping now, so the caller gets a fixed array rather than a query
            // that maps again on each enumeration.
            return results
                .Select(DeviceAssociationModelsMap.ToModel)
                .ToArray();
        }

        public async Task<IEnumerable<DeviceAssociationModel>> GetListAsync(int deviceId, CancellationToken cancellationToken)
        {
            IEnumerable<ComponentLinkModel> smartLinks = await this.GetObjectLinkListAsync(deviceId, cancellationToken).ConfigureAwait(false);

            // Only links whose component is a device association are kept, and their reference id
            // is used as the association id.
            int[] deviceAssociationsIds = smartLinks
                .Where(objectLink => objectLink.Component == ComponentType.DeviceAssociation)
                .Select(objectLink => objectLink.ReferenceId)
                .ToArray();

            // Returns an empty sequence when the device has no such links, and makes no
            // association requests.
            if(deviceAssociationsIds.Length == 0)
            {
                return Enumerable.Empty<DeviceAssociationModel>();
            }

            // Integer division of the position by five forms the batches: for 12 ids, group 0
            // holds positions 0–4, group 1 holds 5–9 and group 2 holds 10–11. GroupBy yields
            // groups in first-appearance order, so the batches follow the link order.
            var packages = deviceAssociationsIds
                .Select((x, index) => new
                {
                    index,
                    x
                })
                .GroupBy(x => x.index / 5, y => y.x);

            var result = new List<DeviceAssociationModel>(deviceAssociationsIds.Length);
            // Each batch is awaited before the next one starts, so at most five GetAsync requests
            // run at once. If any request in a batch faults, the awaited WhenAll throws, and the
            // results collected so far are not returned.
            foreach (var package in packages)
            {
                // Note: As of 2017-02-09 SmartServer has a  max connection limit of 10.
                DeviceAssociationModel[] packageResult = await Task.WhenAll(
                    package.Select(associationId => this.GetAsync(associationId, cancellationToken))
                    )
                    .ConfigureAwait(false);

               // WhenAll returns results in the order of the tasks passed to it, so the final list
               // keeps the order of the association ids.
               result.AddRange(packageResult);
            }
            return result;
        }

        public Task<DeviceAssociationModel> GetAsync(int associationId, CancellationToken cancellationToken)
        {
            return this.commandHandler.GetDefaultGetCommandHandler(ct => this.deviceAssociationService.GetAsync(this.smartService, associationId, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<bool> AddAsync(DeviceAssociationModel deviceAssociation, CancellationToken cancellationToken)
        {
            return this.commandHandler.GetDefaultAddCommandHandler(ct => this.deviceAssociationService.AddAsync(this.smartService, deviceAssociation, ct)).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Overwrites the model's ItemIds with the map keys, which changes the caller's object.
        /// Commissioning states are changed before the add is sent, so they stay changed even if
        /// the add returns false or throws.
        /// </summary>
        public async Task<bool> AddAsync(DeviceAssociationModel deviceAssociation, IDictionary<int, CommissioningStateType> devices, CancellationToken cancellationToken)
        {
            deviceAssociation.ItemIds = devices.Keys.ToArray();

            await this.UpdateCommissioningState(devices, cancellationToken);
            return await this.AddAsync(deviceAssociation, cancellationToken);
        }

        public Task<bool> UpdateAsync(DeviceAssociationModel deviceAssociation, CancellationToken cancellationToken)
        {
            return this.commandHandler.GetDefaultUpdateCommandHandler(ct => this.deviceAssociationService.UpdateAsync(this.smartService, deviceAssociation, ct)).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Same order as the device-map add: ItemIds is replaced from the map keys, commissioning
        /// states are updated, and then the update is sent.
        /// </summary>
        public async Task<bool> UpdateAsync(DeviceAssociationModel deviceAssociation, IDictionary<int, CommissioningStateType> devices, CancellationToken cancellationToken)
        {
            deviceAssociation.ItemIds = devices.Keys.ToArray();

            await this.UpdateCommissioningState(devices, cancellationToken);
            return await this.UpdateAsync(deviceAssociation, cancellationToken);
        }

        public Task<bool> DeleteAsync(int deviceAssociationId, CancellationToken cancellationToken)
        {
            return this.commandHandler.GetDefaultDeleteCommandHandler(ct => this.deviceAssociationService.DeleteAsync(this.smartService, deviceAssociationId, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<bool> AddItemAsync(int deviceAssociationId, int itemId, CancellationToken cancellationToken)
        {
            // Adding an item to an existing association goes through the update handler, not the
            // add handler.
            return this.commandHandler.GetDefaultUpdateCommandHandler(ct => this.deviceAssociationService.AddItemAsync(this.smartService, deviceAssociationId, itemId, ct)).ExecuteAsync(cancellationToken);
        }

        public Task<bool> RemoveItemAsync(int deviceAssociationId, int itemId, CancellationToken cancellationToken)
        {
            // Removing an item goes through the delete handler.
            return this.commandHandler.GetDefaultDeleteCommandHandler(ct => this.deviceAssociationService.RemoveItemAsync(this.smartService, deviceAssociationId, itemId, ct)).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        ///     Retrieve the smart links.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A smart link list filtered by device id.</returns>
        private Task<IEnumerable<ComponentLinkModel>> GetObjectLinkListAsync(int deviceId, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler(ct => this.objectLinkService.GetComponentLinksAsync(this.smartService, deviceId, ct)
                ).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Sends one request per device whose state is None, awaiting each before the next. Devices
        /// in any other state are left alone, and an empty map sends nothing.
        /// </summary>
        private async Task UpdateCommissioningState(IDictionary<int, CommissioningStateType> devices, CancellationToken cancellationToken)
        {
            foreach (var device in devices)
            {
                if (device.Value == CommissioningStateType.None)
                {
                    await commandHandler.GetDefaultUpdateCommandHandler(ct => this.commissioningService.SetNotDoneStateAsync(this.smartService, device.Key, ct)).ExecuteAsync(cancellationToken);
                }
            }
        }
    }
}
