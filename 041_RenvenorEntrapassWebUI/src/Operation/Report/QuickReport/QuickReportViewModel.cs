/*
 * Runs a quick event report: boolean event-category flags keep EventSelectionList in step and
 * revalidate the next button after every change. LoadStep2Data then fetches door data, inputs,
 * relays, controllers and operators for the checked categories, grouped by data root with every
 * item unchecked, and SetCustomizeComponentVisibility shows only the matching filter panels.
 * Before a request goes out, SetReportOptionsCardFilter and GetFilterIds copy the card filter and
 * every checked id into the shared ReportOptions. ExecuteReportQueryAsync either gets a report id
 * and loads the events locally, or sends the report by email. Items must be loaded before any ids
 * can be checked and collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Operation.Report;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport
{
    /// <summary>
    /// View model for the quick report wizard; its category flags, per-site selection dictionaries
    /// and ReportOptions are shared state read by the query and email paths below.
    /// </summary>
    public class QuickReportViewModel : ReportViewModel
    {
        #region Constructors

        /// <summary>
        /// LocalOutput starts true, so ExecuteReportQueryAsync takes the local branch unless it is
        /// changed before running; EventSelectionList starts empty because every category flag
        /// starts false.
        /// </summary>
        public QuickReportViewModel()
        {
            ReportOptions = new ReportOptions();
            EventSelectionList = new List<EventSelection>();
            this.LocalOutput = true;
            this.ReportType = ReportType.QuickReport;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cleared while SelectAllCheck is on and set again when it is turned off, so the
        /// individual category checkboxes can only be used without "all".
        /// </summary>
        public bool EnableAllCheckBox
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Besides storing the value, pushes it to ReportCustomizeMiddlePanelVisibility, whose
        /// setter recomputes the middle panel from this property and FieldFilterVisibility.
        /// </summary>
        public ENVisibility CardTypeVisibilty
        {
            get => this.GetProperty<ENVisibility>();
            set
            {
                this.SetProperty(value);
                ReportCustomizeMiddlePanelVisibility = value;
            }
        }

        /// <summary>
        /// Like CardTypeVisibilty, also triggers a recompute of the middle panel visibility after
        /// storing the new value.
        /// </summary>
        public ENVisibility FieldFilterVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set
            {
                this.SetProperty(value);
                ReportCustomizeMiddlePanelVisibility = value;
            }
        }

        public ENVisibility ReportDoorsVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }
        public ENVisibility ReportInputsVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public ENVisibility ReportRelaysVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public ENVisibility ReportControllersVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public ENVisibility ReportOperatorsVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// The assigned value is ignored: the panel is Collapsed only when both
        /// FieldFilterVisibility and CardTypeVisibilty are Collapsed, otherwise Visible. For
        /// example, card type Collapsed and field filter Visible gives Visible.
        /// </summary>
        public ENVisibility ReportCustomizeMiddlePanelVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set
            {
                if (FieldFilterVisibility == ENVisibility.Collapsed && CardTypeVisibilty == ENVisibility.Collapsed)
                {
                    this.SetProperty(ENVisibility.Collapsed);
                }
                else
                {
                    this.SetProperty(ENVisibility.Visible);
                }
            }
        }

        /// <summary>
        /// Turning "all" on adds EventSelection.All, locks the individual checkboxes and clears
        /// every individual flag, so those categories are dropped from EventSelectionList and only
        /// All is left from them.
        /// </summary>
        public bool SelectAllCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (SelectAllCheck)
                {
                    EventSelectionList.Add(EventSelection.All);
                    EnableAllCheckBox = false;
                    // Each individual setter called here removes its own entry and revalidates the
                    // next button, so the list ends holding All without the single categories.
                    UncheckAllCheckBox();
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.All);
                    EnableAllCheckBox = true;
                }

                // Revalidated last, after the list and the other flags have settled.
                ValidateNextButtonState();
            }
        }

        /// <summary>
        /// Each category flag follows the same pattern: true appends its EventSelection value,
        /// false removes one occurrence of it; repeated true assignments append again.
        /// </summary>
        public bool AccessCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (AccessCheck)
                {
                    EventSelectionList.Add(EventSelection.Access);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Access);
                }

                ValidateNextButtonState();
            }
        }

        /// <summary>
        /// Fetches only the item lists that the checked categories need, with SelectAllCheck
        /// pulling in all of them. Dictionaries for categories not selected on this call are not
        /// reset and keep whatever an earlier call left in them.
        /// </summary>
        public async Task LoadStep2Data(CancellationToken cancellationToken)
        {
            // Access events also need the door list, since SetCustomizeComponentVisibility shows
            // the door panel for AccessCheck as well as DoorCheck.
            if (DoorCheck || SelectAllCheck || AccessCheck)
            {
                await this.LoadDoorData(cancellationToken);
            }

            if (InputCheck || SelectAllCheck)
            {
                // Rebuilt on each call, so checks from a previous visit to this step are discarded
                // and every input starts as false.
                CheckedInputsBySites = new Dictionary<DataRootModel, IDictionary<IComponent, bool>>();
                var inputs = await this.GetInputListAsync(cancellationToken);
                foreach (var dataRoot in DataRoots)
                {
                    // && binds tighter than ||, so each root matches items by the id field that
                    // fits its own kind: site id for a site root, connection id for a connection,
                    // gateway id for a gateway. An item whose ids match more than one root appears
                    // under each of them.
                    var filteredInputs = inputs.Where(d => dataRoot.Component == ComponentType.SiteRoot && d.SiteId == dataRoot.Id ||
                                                       dataRoot.Component == ComponentType.Connection && d.ConnectionId == dataRoot.Id ||
                                                       dataRoot.Component == ComponentType.Gateway && d.GatewayId == dataRoot.Id);
                    var inputsByDataRoot = new Dictionary<IComponent, bool>();
                    foreach (InputFieldModel input in filteredInputs)
                    {
                        inputsByDataRoot.Add(input, false);
                    }

                    CheckedInputsBySites.Add(dataRoot, inputsByDataRoot);
                }
            }

            if (RelayCheck || SelectAllCheck)
            {

                // Same grouping as for inputs: one unchecked dictionary of relays per data root,
                // keyed by the relay component.
                CheckedRelaysBySites = new Dictionary<DataRootModel, IDictionary<IComponent, bool>>();
                var relays = await this.GetRelayListAsync(cancellationToken);
                foreach (var dataRoot in DataRoots)
                {
                    var filteredRelays = relays.Where(d =>
                                dataRoot.Component == ComponentType.SiteRoot && d.SiteId == dataRoot.Id ||
                                dataRoot.Component == ComponentType.Connection && d.ConnectionId == dataRoot.Id ||
                                dataRoot.Component == ComponentType.Gateway && d.GatewayId == dataRoot.Id);

                    var relaysByDataRoot = new Dictionary<IComponent, bool>();
                    foreach (RelayFieldModel relay in filteredRelays)
                    {
                        relaysByDataRoot.Add(relay, false);
                    }

                    CheckedRelaysBySites.Add(dataRoot, relaysByDataRoot);
                }
            }

            if (ControllerCheck || SelectAllCheck)
            {
                // Controllers are grouped per data root in the same way, each starting unchecked.
                CheckedControllersBySites = new Dictionary<DataRootModel, IDictionary<IComponent, bool>>();
                var controllers = await this.GetControllerListAsync(cancellationToken);
                foreach (var dataRoot in DataRoots)
                {
                    var filteredControllers = controllers.Where(d =>
                        dataRoot.Component == ComponentType.SiteRoot && d.SiteId == dataRoot.Id ||
                        dataRoot.Component == ComponentType.Connection && d.ConnectionId == dataRoot.Id ||
                        dataRoot.Component == ComponentType.Gateway && d.GatewayId == dataRoot.Id);

                    var controllersByDataRoot = new Dictionary<IComponent, bool>();
                    foreach (ControllerFieldModel controller in filteredControllers)
                    {
                        controllersByDataRoot.Add(controller, false);
                    }

                    CheckedControllersBySites.Add(dataRoot, controllersByDataRoot);
                }
            }

            // Operator, manual operation, database and login events all filter by operator, so any
            // of them loads the operator list. It is flat, not grouped by data root.
            if (OperatorCheck || ManualOperationCheck || DatabaseCheck || LoginCheck || SelectAllCheck)
            {

                CheckedOperators = new Dictionary<OperatorInfoFieldModel, bool>();
                var operators = await this.GetOperatorListAsync(cancellationToken);
                foreach (OperatorInfoFieldModel operatorInfo in operators)
                {
                    CheckedOperators.Add(operatorInfo, false);
                }
            }
        }

        public bool AlarmSystemCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (AlarmSystemCheck)
                {
                    EventSelectionList.Add(EventSelection.AlarmSystem);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.AlarmSystem);
                }

                ValidateNextButtonState();
            }
        }

        public bool AreaCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (AreaCheck)
                {
                    EventSelectionList.Add(EventSelection.Area);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Area);
                }

                ValidateNextButtonState();
            }
        }

        public bool CameraCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (CameraCheck)
                {
                    EventSelectionList.Add(EventSelection.Camera);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Camera);
                }

                ValidateNextButtonState();
            }
        }

        public bool ControllerCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (ControllerCheck)
                {
                    EventSelectionList.Add(EventSelection.Controller);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Controller);
                }

                ValidateNextButtonState();
            }
        }

        public bool DatabaseCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (DatabaseCheck)
                {
                    EventSelectionList.Add(EventSelection.DBUpdate);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.DBUpdate);
                }

                ValidateNextButtonState();
            }
        }


        public bool DoorCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (DoorCheck)
                {
                    EventSelectionList.Add(EventSelection.Door);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Door);
                }

                ValidateNextButtonState();
            }
        }

        public bool GuardTourCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (GuardTourCheck)
                {
                    EventSelectionList.Add(EventSelection.Guard);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Guard);
                }

                ValidateNextButtonState();
            }
        }

        public bool InputCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (InputCheck)
                {
                    EventSelectionList.Add(EventSelection.Input);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Input);
                }

                ValidateNextButtonState();
            }
        }

        public bool KTES
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (KTES)
                {
                    EventSelectionList.Add(EventSelection.KTESTransaction);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.KTESTransaction);
                }

                ValidateNextButtonState();
            }
        }

        public bool LoginCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (LoginCheck)
                {
                    EventSelectionList.Add(EventSelection.SystemLogin);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.SystemLogin);
                }

                ValidateNextButtonState();
            }
        }

        public bool ManualOperationCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (ManualOperationCheck)
                {
                    EventSelectionList.Add(EventSelection.ManualOperation);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.ManualOperation);
                }

                ValidateNextButtonState();
            }
        }

        public bool OperatorCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                // The Operator entry is only evaluated here: it is added when any of the four
                // operator-related flags is true, but the ManualOperation, Database and Login
                // setters do not touch it themselves.
                if (OperatorCheck || ManualOperationCheck || DatabaseCheck || LoginCheck)
                {
                    EventSelectionList.Add(EventSelection.Operator);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Operator);
                }

                ValidateNextButtonState();
            }
        }

        public bool RelayCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (RelayCheck)
                {
                    EventSelectionList.Add(EventSelection.Relay);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Relay);
                }

                ValidateNextButtonState();
            }
        }

        public bool ServerCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (ServerCheck)
                {
                    EventSelectionList.Add(EventSelection.Server);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Server);
                }

                ValidateNextButtonState();
            }
        }

        public bool TimeAndAttendanceCheck
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (TimeAndAttendanceCheck)
                {
                    EventSelectionList.Add(EventSelection.Time);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Time);
                }

                ValidateNextButtonState();
            }
        }

        public bool VideoServer
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                if (VideoServer)
                {
                    EventSelectionList.Add(EventSelection.Video);
                }
                else
                {
                    EventSelectionList.Remove(EventSelection.Video);
                }

                ValidateNextButtonState();
            }
        }

        #endregion

        /// <summary>
        /// Local output registers the report with the service and only fetches events when that
        /// succeeded. Email output sends the report, then reads the event list and disables
        /// cancelling.
        /// </summary>
        public override async Task ExecuteReportQueryAsync(CancellationToken cancellationToken)
        {
            try
            {
                if (this.LocalOutput)
                {
                    // False means registering the report was cancelled; StopReport is then set and
                    // no events are requested.
                    if (await GetQuickReportMessageAsync(cancellationToken))
                    {
                        await GetAllEventsAsync(cancellationToken);
                    }
                }
                else
                {
                    await this.SendQuickReportEmail(cancellationToken);
                    await this.GetEventListAsync(cancellationToken);
                    EnableCancelButton = false;
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled run ends quietly with no state change here; the cancel button keeps
                // its current state.
                return;
            }
            catch
            {
                // Any other failure re-enables the cancel button before the exception reaches the
                // caller.
                EnableCancelButton = true;
                throw;
            }
        }

        /// <summary>
        /// Used only when "all" is selected. Every setter here removes its own EventSelection entry
        /// and revalidates, so the next button is revalidated once per flag.
        /// </summary>
        private void UncheckAllCheckBox()
        {
            this.AccessCheck = false;
            this.AlarmSystemCheck = false;
            this.AreaCheck = false;
            this.CameraCheck = false;
            this.ControllerCheck = false;
            this.DatabaseCheck = false;
            this.DoorCheck = false;
            this.GuardTourCheck = false;
            this.InputCheck = false;
            this.KTES = false;
            this.VideoServer = false;
            this.LoginCheck = false;
            this.ManualOperationCheck = false;
            this.OperatorCheck = false;
            this.RelayCheck = false;
            this.ServerCheck = false;
            this.TimeAndAttendanceCheck = false;

        }

        /// <summary>
        /// Collapses every panel first, then shows each one whose category is checked, so panels
        /// for categories that were unchecked since the last call are hidden again.
        /// </summary>
        public void SetCustomizeComponentVisibility()
        {
            // Setting CardTypeVisibilty while FieldFilterVisibility is still Visible leaves the
            // middle panel Visible; the next line, collapsing the field filter too, is what
            // collapses it.
            CardTypeVisibilty = ENVisibility.Collapsed;
            FieldFilterVisibility = ENVisibility.Collapsed;
            ReportDoorsVisibility = ENVisibility.Collapsed;
            ReportInputsVisibility = ENVisibility.Collapsed;
            ReportRelaysVisibility = ENVisibility.Collapsed;
            ReportControllersVisibility = ENVisibility.Collapsed;
            ReportOperatorsVisibility = ENVisibility.Collapsed;

            // Access reports are the only ones that show card type and field filters, and they
            // also show the door selection.
            if (AccessCheck)
            {
                CardTypeVisibilty = ENVisibility.Visible;
                FieldFilterVisibility = ENVisibility.Visible;
                ReportDoorsVisibility = ENVisibility.Visible;
            }

            if (DoorCheck)
            {
                ReportDoorsVisibility = ENVisibility.Visible;
            }

            if (InputCheck)
            {
                ReportInputsVisibility = ENVisibility.Visible;
            }

            if (RelayCheck)
            {
                ReportRelaysVisibility = ENVisibility.Visible;
            }

            if (ControllerCheck)
            {
                ReportControllersVisibility = ENVisibility.Visible;
            }

            if (OperatorCheck || ManualOperationCheck || DatabaseCheck || LoginCheck)
            {
                ReportOperatorsVisibility = ENVisibility.Visible;
            }
        }

        /// <summary>
        /// Returns the service's integer result unchanged; SendQuickReportEmail ignores it.
        /// </summary>
        public async Task<int> SendQuickReportByMailAsync(ReportOptions model, CancellationToken cancellationToken)
        {
            return await ApplicationContext.Current.ReportService.SendQuickReportByMailAsync(model, cancellationToken);
        }

        /// <summary>
        /// The integer returned by the report service is used as the report id that keys the event
        /// list in EventsViewModel.
        /// </summary>
        public async Task<int> GetQuickReportMessageAsync(ReportOptions model, CancellationToken cancellationToken)
        {
            return await ApplicationContext.Current.ReportService.GetQuickReportMessageAsync(model, cancellationToken);
        }

        /// <summary>
        /// The card filter and filter ids must be written into ReportOptions before the request,
        /// since the service call reads ReportOptions as they stand. Returns true once a report id
        /// is stored, false only when the request is cancelled.
        /// </summary>
        public async Task<bool> GetQuickReportMessageAsync(CancellationToken cancellationToken)
        {

            this.SetReportOptionsCardFilter();
            this.GetFilterIds();

            try
            {
                ReportId = await this.GetQuickReportMessageAsync(ReportOptions, cancellationToken);

                // Keeps an existing entry for the same id and adds an empty event list only when
                // none exists yet.
                if (!ApplicationContext.Current.EventsViewModel.ReportItemList.ContainsKey(ReportId))
                {
                    ApplicationContext.Current.EventsViewModel.ReportItemList.Add(ReportId, new List<Renvenor.Entrapass.SmartService.Client.Business.Models.Events.EventInfoModel>());
                }
                StopReport = false;
                return true;
            }
            catch (OperationCanceledException)
            {

                // Only cancellation is caught here; other exceptions reach
                // ExecuteReportQueryAsync, which re-enables cancel and rethrows.
                StopReport = true;
                return false;

            }

        }

        /// <summary>
        /// Formats EmailAddresses into ReportOptions.Email, applies the same card and item filters
        /// as the local path, then sends; the service's integer result is discarded.
        /// </summary>
        public async Task SendQuickReportEmail(CancellationToken cancellationToken)
        {
            ReportOptions.Email = EmailStringFormatHelper.FormatEmailTextForAPI(EmailAddresses).ToString();

            this.SetReportOptionsCardFilter();
            this.GetFilterIds();

            await this.SendQuickReportByMailAsync(ReportOptions, cancellationToken);
        }

        /// <summary>
        /// Flattens every checked selection into one list of id strings, in this order: card types,
        /// doors, inputs, relays, controllers, operators. For example, card type 3 and door 12
        /// checked give ["3", "12"]. ReportOptions.FilterIds is replaced, not extended.
        /// </summary>
        private void GetFilterIds()
        {
            List<string> selectedFilters = new List<string>();

            // Unlike the dictionaries below, CheckedCardTypes is enumerated without a null check.
            foreach (var selectedCardHolder in CheckedCardTypes.Where(c => c.Value))
            {
                selectedFilters.Add(selectedCardHolder.Key.Id.ToString());
            }


            // Door, input, relay and controller selections are nested by data root; only entries
            // whose value is true contribute their component id.
            if (CheckedDoorsBySites != null)
            {
                foreach (KeyValuePair<DataRootModel, IDictionary<IComponent, bool>> doorBySite in CheckedDoorsBySites)
                {
                    foreach (var kv in doorBySite.Value)
                    {
                        if (kv.Value)
                        {
                            selectedFilters.Add(kv.Key.Id.ToString());
                        }
                    }
                }
            }

            if (CheckedInputsBySites != null)
            {
                foreach (KeyValuePair<DataRootModel, IDictionary<IComponent, bool>> inputBySite in CheckedInputsBySites)
                {
                    foreach (KeyValuePair<IComponent, bool> kv in inputBySite.Value)
                    {
                        if (kv.Value)
                        {
                            selectedFilters.Add(kv.Key.Id.ToString());
                        }
                    }
                }
            }

            if (CheckedRelaysBySites != null)
            {
                foreach (KeyValuePair<DataRootModel, IDictionary<IComponent, bool>> relayBySite in CheckedRelaysBySites)
                {
                    foreach (KeyValuePair<IComponent, bool> kv in relayBySite.Value)
                    {
                        if (kv.Value)
                        {
                            selectedFilters.Add(kv.Key.Id.ToString());
                        }
                    }
                }
            }

            if (CheckedControllersBySites != null)
            {
                foreach (KeyValuePair<DataRootModel, IDictionary<IComponent, bool>> controllerBySite in CheckedControllersBySites)
                {
                    foreach (KeyValuePair<IComponent, bool> kv in controllerBySite.Value)
                    {
                        if (kv.Value)
                        {
                            selectedFilters.Add(kv.Key.Id.ToString());
                        }
                    }
                }
            }


            // Operators are a flat dictionary with no site level, so each checked operator adds
            // its id directly.
            if (CheckedOperators != null)
            {
                foreach (KeyValuePair<OperatorInfoFieldModel, bool> operatoInfo in CheckedOperators)
                {
                    if (operatoInfo.Value)
                    {
                        selectedFilters.Add(operatoInfo.Key.Id.ToString());
                    }
                }
            }

            ReportOptions.FilterIds = selectedFilters;
        }

        /// <summary>
        /// Both bounds get the same field value, so the card filter range covers that single value.
        /// </summary>
        public void SetReportOptionsCardFilter()
        {
            ReportOptions.CardFilterLowerBound = SelectedCardHolderFieldFilterValue;
            ReportOptions.CardFilterUpperBound = SelectedCardHolderFieldFilterValue;
            if (SelectedCardHolderFieldFilter != null && !string.IsNullOrEmpty(SelectedCardHolderFieldFilter.UserId))
            {
                // int.Parse throws FormatException when UserId is not a whole number, e.g. "7"
                // gives 7.
                ReportOptions.CardFilter = int.Parse(SelectedCardHolderFieldFilter.UserId);
            }
            else
            {
                // -1 is written when no card holder filter is chosen or its UserId is null or
                // empty.
                ReportOptions.CardFilter = -1;
            }
        }

        /// <summary>
        /// Asks the input service for inputs with the ConnectionName and ConnectionSiteId extra
        /// fields, combined as bit flags; LoadStep2Data groups them by site, connection or gateway
        /// id.
        /// </summary>
        private async Task<IEnumerable<InputFieldModel>> GetInputListAsync(CancellationToken cancellationToken)
        {
            return await this.ApplicationContext.InputService.GetListOwnerAsync(0, false,
                InputExtraFieldType.ConnectionName | InputExtraFieldType.ConnectionSiteId, false, cancellationToken);
        }

        /// <summary>
        /// Same request as for inputs, asking for the relay ConnectionName and ConnectionSiteId
        /// extra fields.
        /// </summary>
        private async Task<IEnumerable<RelayFieldModel>> GetRelayListAsync(CancellationToken cancellationToken)
        {
            return await this.ApplicationContext.RelayService.GetListOwnerAsync(0, false, RelayExtraFieldType.ConnectionName | RelayExtraFieldType.ConnectionSiteId, false, cancellationToken);
        }

        private async Task<IEnumerable<ControllerFieldModel>> GetControllerListAsync(CancellationToken cancellationToken)
        {
            // Takes no extra-field flags, unlike the input and relay requests.
            return await this.ApplicationContext.ControllerService.GetListOwnerAsync(0, cancellationToken);
        }

        private async Task<IEnumerable<OperatorInfoFieldModel>> GetOperatorListAsync(CancellationToken cancellationToken)
        {
            // Requests operators with no extra fields; LoadStep2Data only needs each operator as a
            // dictionary key and its Id for the filter list.
            return await this.ApplicationContext.OperatorService.GetListAsync(OperatorInfoExtraFieldType.None, cancellationToken);
        }
    }
}
