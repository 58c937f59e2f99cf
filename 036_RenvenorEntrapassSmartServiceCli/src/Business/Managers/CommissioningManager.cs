/*
 * Reads and writes commissioning records for components through a commissioning service, with
 * every call wrapped in a handler from a CommandHandler bound to one smart service. Recording a
 * result stores it first. A door result then also produces input results for the door's REX and
 * door-contact inputs, which are looked up through the door and input services. A zone result
 * produces one result per zone id. Each derived result goes back through the public AddAsync, so
 * it is recorded the same way.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class CommissioningManager : ICommissioningManager
    {
        private readonly ISmartService smartService;
        private readonly ICommissioningService commissioningService;
        private readonly IDoorService doorService;
        private readonly IInputService inputService;
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Uses the shared Current instances of the commissioning, door and input services.
        /// </summary>
        public CommissioningManager(ISmartService smartService)
            : this(smartService, CommissioningService.Current, DoorService.Current, InputService.Current)
        {
        }

        public CommissioningManager(ISmartService smartService,
                                    ICommissioningService commissioningService,
                                    IDoorService doorService,
                                    IInputService inputService)
        {
            this.smartService = smartService;
            this.commissioningService = commissioningService;
            this.doorService = doorService;
            this.inputService = inputService;

            commandHandler = new CommandHandler(this.smartService);
        }

        /// <summary>
        /// Makes the same service call as GetListAsync and keeps only the first record. The ?.
        /// means a null list gives null, and an empty one gives null through FirstOrDefault.
        /// </summary>
        public async Task<CommissioningModel> GetAsync(int componentId, int? referenceId, CancellationToken cancellationToken)
        {
            var commissioning = await commandHandler.GetDefaultGetCommandHandler(
                 ct => commissioningService.GetAsync(smartService, componentId, referenceId, ct))
                  .ExecuteAsync(cancellationToken)
                  .ConfigureAwait(false);

            return commissioning?.FirstOrDefault();
        }

        public async Task<IEnumerable<CommissioningModel>> GetListAsync(int componentId, int? referenceId, CancellationToken cancellationToken)
        {
            return await commandHandler.GetDefaultGetCommandHandler(
                 ct => commissioningService.GetAsync(smartService, componentId, referenceId, ct))
                  .ExecuteAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Passes deviceAssociationId in the componentId position of the same GetAsync call, so it
        /// matches GetListAsync called with that id.
        /// </summary>
        public Task<IEnumerable<CommissioningModel>> GetDeviceAssociationAsync(int deviceAssociationId, int? referenceId, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultGetCommandHandler(
                 ct => commissioningService.GetAsync(smartService, deviceAssociationId, referenceId, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Returns the int produced by the service's add call.
        /// </summary>
        public Task<int> AddAsync(CommissioningModel commissioning, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultAddCommandHandler(
                    ct => commissioningService.AddAsync(smartService, commissioning, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// The returned bool covers only this result; the outcomes of the derived door and zone
        /// results are awaited but discarded. Both type checks run independently after the main
        /// record is stored.
        /// </summary>
        public async Task<bool> AddAsync(IComponentCommissioningResultModel result, CancellationToken cancellationToken)
        {
            var commissioningAdded = await commandHandler.GetDefaultAddCommandHandler(
                    ct => commissioningService.AddAsync(smartService, result, ct))
                .ExecuteAsync(cancellationToken).ConfigureAwait(false);

            if (result is DoorCommissioningResultModel doorResult)
                await AddAsync(doorResult, cancellationToken).ConfigureAwait(false);

            if (result is ZoneCommissioningResultModel zoneResult)
                await AddAsync(zoneResult, cancellationToken).ConfigureAwait(false);

            return commissioningAdded;
        }

        public Task<bool> UpdateAsync(CommissioningModifyModel commissioning, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultUpdateCommandHandler(
                    ct => commissioningService.UpdateAsync(smartService, commissioning, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Runs under a get handler even though it sends a report; the service receives the
        /// address, optional template and component ids as given.
        /// </summary>
        public Task<bool> SendReportAsync(string destinationEmail, int? reportTemplateId, IEnumerable<int> componentIds, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultGetCommandHandler(
                    ct => commissioningService.SendReportAsync(smartService, destinationEmail, reportTemplateId, componentIds, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<CommissioningPictureModel> GetPictureAsync(int componentId, int? referenceId, int pictureNumber, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultGetCommandHandler(
                    ct => commissioningService.GetPictureAsync(smartService, componentId, referenceId, pictureNumber, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Unlike GetPictureAsync, referenceId is required here.
        /// </summary>
        public Task<bool> AddPictureAsync(int componentId, int referenceId, int pictureNumber, byte[] picture, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultAddCommandHandler(
                    ct => commissioningService.AddPictureAsync(smartService, componentId, referenceId, pictureNumber, picture, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// This state change and SetRequestedStateAsync are both run under add handlers.
        /// </summary>
        public Task<bool> SetNotDoneStateAsync(int componentId, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultAddCommandHandler(
                    ct => commissioningService.SetNotDoneStateAsync(smartService, componentId, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> SetRequestedStateAsync(int componentId, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultAddCommandHandler(
                    ct => commissioningService.SetRequestedStateAsync(smartService, componentId, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        #region Helpers

        /// <summary>
        /// The door is used without a null check, so the lookup must yield a door. Each linked
        /// input is handled only when its foreign key is above zero.
        /// </summary>
        private async Task AddAsync(DoorCommissioningResultModel result, CancellationToken cancellationToken)
        {
            var door = await commandHandler.GetDefaultGetCommandHandler(
                ct => doorService.GetAsync(smartService, result.ComponentId, ct))
                .ExecuteAsync(cancellationToken).ConfigureAwait(false);

            // A value of zero or below means no REX input is linked, so no REX result is written.
            var rexId = door.FkRexContact;
            if (rexId > 0)
            {
                var rexInput = await commandHandler.GetDefaultGetCommandHandler(
                    ct => inputService.GetAsync(smartService, rexId, ct))
                    .ExecuteAsync(cancellationToken).ConfigureAwait(false);

                // The REX outcome is copied directly, and the door result's Date is reused so both
                // derived entries share its timestamp.
                IComponentCommissioningResultModel rexResult = new InputCommissioningResultModel
                {
                    ComponentId = rexInput.Id,
                    ComponentDescription = rexInput.PrimaryName,
                    TestCompleted = result.RexReceived,
                    Date = result.Date
                };
                // Goes back through the public AddAsync; its bool is ignored.
                await AddAsync(rexResult, cancellationToken).ConfigureAwait(false);
            }

            var doorContactId = door.FkDataDoorContact;
            if (doorContactId > 0)
            {
                var doorSensorInput = await commandHandler.GetDefaultGetCommandHandler(
                    ct => inputService.GetAsync(smartService, doorContactId, ct))
                    .ExecuteAsync(cancellationToken).ConfigureAwait(false);

                ComponentCommissioningStateType doorSensorResult;
                // Combines the open and close tests with the precedence NotCommissioned, then
                // NotApplicable, then Failed. Passed needs both to pass. For example,
                // Opened=Failed with Closed=NotApplicable gives NotApplicable, Opened=Passed with
                // Closed=Failed gives Failed, and any other mix falls back to NotCommissioned.
                if (result.DoorOpened == ComponentCommissioningStateType.NotCommissioned || result.DoorClosed == ComponentCommissioningStateType.NotCommissioned)
                    doorSensorResult = ComponentCommissioningStateType.NotCommissioned;
                else if (result.DoorOpened == ComponentCommissioningStateType.NotApplicable || result.DoorClosed == ComponentCommissioningStateType.NotApplicable)
                    doorSensorResult = ComponentCommissioningStateType.NotApplicable;
                else if (result.DoorOpened == ComponentCommissioningStateType.Failed || result.DoorClosed == ComponentCommissioningStateType.Failed)
                    doorSensorResult = ComponentCommissioningStateType.Failed;
                else if (result.DoorOpened == ComponentCommissioningStateType.Passed && result.DoorClosed == ComponentCommissioningStateType.Passed)
                    doorSensorResult = ComponentCommissioningStateType.Passed;
                else
                    doorSensorResult = ComponentCommissioningStateType.NotCommissioned;

                IComponentCommissioningResultModel doorSensorCommissioningResult = new InputCommissioningResultModel
                {
                    ComponentId = doorSensorInput.Id,
                    ComponentDescription = doorSensorInput.PrimaryName,
                    TestCompleted = doorSensorResult,
                    Date = result.Date
                };
                await AddAsync(doorSensorCommissioningResult, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Writes one result per zone id, in order and one at a time, copying TestCompleted, Date
        /// and IsUnnassociated, with the zone id as ComponentId. An empty ZoneIds writes nothing.
        /// </summary>
        private async Task AddAsync(ZoneCommissioningResultModel result, CancellationToken cancellationToken)
        {
            foreach (var zoneId in result.ZoneIds)
            {
                // Each per-zone result is itself a ZoneCommissioningResultModel built without
                // ZoneIds, so when it passes back through the public AddAsync, the zone branch
                // runs again over that property's default value.
                IComponentCommissioningResultModel zoneResult = new ZoneCommissioningResultModel
                    {
                        ComponentId = zoneId,
                        TestCompleted = result.TestCompleted,
                        Date = result.Date,
                        IsUnnassociated = result.IsUnnassociated
                    };

                await AddAsync(zoneResult, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion
    }
}
