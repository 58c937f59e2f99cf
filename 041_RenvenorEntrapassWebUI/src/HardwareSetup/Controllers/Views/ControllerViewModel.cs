/*
 * Loads one controller's data from the service, exposes its network, protocol and reader settings
 * to a view, and sends edits back on save. LoadAsync must run first: it fills ControllerModel,
 * Doors and ExitReader, which many other members read without null checks, and then sets the tab
 * flags and the subtype visibility. Several setters write straight into ControllerModel. SaveAsync
 * removes module items for exit doors that are switched off, sets the integration id, converts
 * reader serial numbers from hex to decimal and sends the model through the controller service.
 * Four reader and lock sub view models are created lazily, and each one receives this instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.WirelessLock;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPReaders;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views
{
    public class ControllerViewModel
        : ViewModelBase
    {
        public ControllerViewModel(ControllerFieldModel controllerModel, ControllerView controllView)
        {
            this.ControllerFieldModel = controllerModel;
            this.controllerView = controllView;

            // Each sub view model is built only when its Value is first read, so a tab that is
            // never opened costs nothing. RemoveExitReaders reads three of these Values, so a save
            // always creates them.
            this.IoSmartReadersViewModel = new Lazy<IoSmartReadersViewModel>(() => new IoSmartReadersViewModel(this));
            this.OSDPReadersViewModel = new Lazy<OSDPReadersViewModel>(() => new OSDPReadersViewModel(this));
            this.OSDPioSmartReadersViewModel = new Lazy<OSDPioSmartReadersViewModel>(() => new OSDPioSmartReadersViewModel(this));
            this.WirelessLockViewModel = new Lazy<WirelessLockViewModel>(() => new WirelessLockViewModel(this));

        }

        public ControllerFieldModel ControllerFieldModel { get; set; }
        public ControllerModel ControllerModel { get; set; }
        public ControllerPropertiesModel ControllersPropertiesModel { get; set; }
        private ControllerPropertiesModel ktConfig { get; set; }
        public ObservableCollection<ModuleItemModel> TrackedModuleItemModels { get; set; }
        public ObservableCollection<ModuleOSDPItemModel> TrackedOsdpModuleItemModels { get; set; }
        public ObservableCollection<ModuleIoSmartOSDPItemModel> TrackedOsdpIoSmartModuleItemModels { get; set; }

        public IEnumerable<DoorFieldModel> Doors { get; set; }

        public List<DoorExitReaderInfoModel> ExitReader { get; set; }

        private ControllerView controllerView;
        public DoorFieldVisibilityViewModel DoorFieldVisibilityViewModel { get; set; }
        public Lazy<IoSmartReadersViewModel> IoSmartReadersViewModel { get; set; }
        public Lazy<OSDPReadersViewModel> OSDPReadersViewModel { get; set; }
        public Lazy<OSDPioSmartReadersViewModel> OSDPioSmartReadersViewModel { get; set; }
        public Lazy<WirelessLockViewModel> WirelessLockViewModel { get; set; }
        public string MacAddress
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }
        public Protocols? Protocol
        {
            get { return this.GetProperty<Protocols?>(); }
            set { this.SetProperty(value); }
        }
        /// <summary>
        /// Acts as a checkbox for the addressing mode: true selects DHCP and false selects Manual
        /// in Protocol. The setter reads value.Value, so it needs a non-null value.
        /// </summary>
        public bool? ProtocolChecked
        {
            get { return this.GetProperty<bool?>(); }
            set
            {
                this.SetProperty(value);
                if (value.Value)
                {
                    this.Protocol = Protocols.DHCP;
                }
                else
                {
                    this.Protocol = Protocols.Manual;
                }
            }
        }
        public string IpAddress
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }
        public string SubnetMask
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }
        public string GatewayRouter
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }
        public string CorporateDomainNameServer
        {
            get { return this.GetProperty<string>(); }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Replace(" ", string.Empty);
                }
                this.SetProperty(value);
            }
        }
        /// <summary>
        /// Write-only. It recomputes SaveEnabled by checking that every bit of the required right
        /// is present in the operator's DeviceControllerRight. By Enum.HasFlag semantics, a zero
        /// value always yields true.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                this.SetProperty(value);
                this.SaveEnabled = this.ApplicationContext.SmartService.Operator.DeviceControllerRight.HasFlag(value);
            }
        }
        /// <summary>
        /// Can only be changed from inside the class, and the shown code changes it only through
        /// RightsNeededToSave.
        /// </summary>
        public bool SaveEnabled
        {
            get { return this.GetProperty<bool>(); }
            private set { this.SetProperty(value); }
        }
        /// <summary>
        /// The getter discards the stored value and reports the inverse of
        /// ControllerModel.DisableController. A null DisableController counts as enabled, because
        /// !null is null and "?? true" turns that into true. ControllerModel must be loaded before
        /// this is read or written.
        /// </summary>
        public bool IsControllerEnabled
        {
            get { this.GetProperty<bool>(); return !this.ControllerModel.DisableController ?? true; }
            set
            {
                this.SetProperty(value);
                this.ControllerModel.DisableController = !value;
            }
        }

        /// <summary>
        /// These tab flags are recalculated by SetTabularContent from the field model's KtType.
        /// </summary>
        public bool HasConfigurationControl { get; private set; }
        public bool HasIoSmartReadersControl { get; private set; }
        public bool HasOSDPReadersControl { get; private set; }
        public bool HasOSDPioSmartReadersControl { get; private set; }
        public bool HasWirelessControl { get; private set; }
        public bool HasVisitorCallSettingsControl { get; private set; }
        public bool HasCommentControl { get; private set; }
        public bool HasAssociationControl { get; private set; }
        public bool UseControllerSubTypeVisible
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }
        public IList<ReaderDriverModel> Readers
        {
            get { return this.GetProperty<IList<ReaderDriverModel>>(); }
            set { this.SetProperty(value); }
        }
        /// <summary>
        /// Built in LoadAsync from every member of KtSubTypes in a fixed order.
        /// SelectedKTSubTypeIndex is a position in this dictionary.
        /// </summary>
        public Collections.Generic.IOrderedDictionary<KtSubTypes, string> ControllerKTSubType { get; private set; }
        public int SelectedKTSubTypeIndex
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The steps run in a fixed order. Exit-reader pruning and the serial conversion both
        /// change ControllerModel in place before UpdateAsync sends it. The result is whatever the
        /// controller service returns.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            this.RemoveExitReaders();

            var integrationTypeModel = await this.ApplicationContext.SystemService.GetIntegrationTypeAsync(this.ControllerModel.LicenseDoorPanelId, cancellationToken);
                       
            // The id is cleared first, so it is kept only when the service returns a model with a
            // positive IntegrationID. A null model or an id of zero or less leaves it null.
            this.ControllerModel.IntegrationId = null;
            if (integrationTypeModel != null)
            {
                if (integrationTypeModel.IntegrationID > 0)
                {
                    this.ControllerModel.IntegrationId = integrationTypeModel.IntegrationID;
                }
            }
            this.ReaderSN_Decimal();
            return await this.ApplicationContext.ControllerService.UpdateAsync(this.ControllerModel, cancellationToken);
        }

        /// <summary>
        /// Rewrites each non-empty serial from hexadecimal text to decimal text, so "1A2B" becomes
        /// "6699". Convert.ToInt64 with base 16 throws FormatException for non-hex characters. The
        /// items hold decimal text after this runs.
        /// </summary>
        private void ReaderSN_Decimal()
        {
            foreach (var item in this.ControllerModel.ModuleIoSmartOSDPItems)
            {
                if (item.ReaderSerialNumber != string.Empty && item.ReaderSerialNumber != null)
                {
                    item.ReaderSerialNumber = Convert.ToInt64(item.ReaderSerialNumber, 16).ToString();
                }
            }
        }

        /// <summary>
        /// Runs three times, once for each reader list: IO Smart module items, OSDP IO Smart items
        /// and OSDP items. Each pass happens only when that list has more rows than
        /// GetMaxDoorReaders allows. Within a pass, for main doors 1 to 4, if the exit-door switch
        /// is OFF and an exit reader exists for that door, the first item tied to the exit reader's
        /// DoorId is removed. ExitReader must have been loaded by LoadAsync.
        /// </summary>
        private void RemoveExitReaders()
        {
            if (this.GetMaxDoorReaders() < this.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList.Count)
            {
                // These lookups take the first exit-reader entry per main door number, so any
                // later entry for the same door is ignored.
                var exitDoor1 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 1);
                var exitDoor2 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 2);
                var exitDoor3 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 3);
                var exitDoor4 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 4);
                if (this.ControllerModel.ExitDoor1 == OnOffStates.OFF && exitDoor1 != null)
                {
                    // IO Smart module items are matched on ModuleAssociatedDoorId. Only one item
                    // per door is removed.
                    var ModelItemDelete = this.ControllerModel.ModuleItems.FirstOrDefault(m => m.ModuleAssociatedDoorId == exitDoor1.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor2 == OnOffStates.OFF && exitDoor2 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleItems.FirstOrDefault(m => m.ModuleAssociatedDoorId == exitDoor2.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor3 == OnOffStates.OFF && exitDoor3 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleItems.FirstOrDefault(m => m.ModuleAssociatedDoorId == exitDoor3.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor4 == OnOffStates.OFF && exitDoor4 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleItems.FirstOrDefault(m => m.ModuleAssociatedDoorId == exitDoor4.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleItems.Remove(ModelItemDelete);
                    }
                }
            }
            if (this.GetMaxDoorReaders() < this.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList.Count)
            {
                var exitDoor1 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 1);
                var exitDoor2 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 2);
                var exitDoor3 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 3);
                var exitDoor4 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 4);
                if (this.ControllerModel.ExitDoor1 == OnOffStates.OFF && exitDoor1 != null)
                {
                    // OSDP IO Smart items are matched on ReaderAssociatedDoorId rather than on the
                    // module door id.
                    var ModelItemDelete = this.ControllerModel.ModuleIoSmartOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor1.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleIoSmartOSDPItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor2 == OnOffStates.OFF && exitDoor2 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleIoSmartOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor2.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleIoSmartOSDPItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor3 == OnOffStates.OFF && exitDoor3 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleIoSmartOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor3.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleIoSmartOSDPItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor4 == OnOffStates.OFF && exitDoor4 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleIoSmartOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor4.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleIoSmartOSDPItems.Remove(ModelItemDelete);
                    }
                }
            }
            if (this.GetMaxDoorReaders() < this.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList.Count)
            {
                var exitDoor1 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 1);
                var exitDoor2 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 2);
                var exitDoor3 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 3);
                var exitDoor4 = this.ExitReader.FirstOrDefault(x => x.MainDoorNumber == 4);
                if (this.ControllerModel.ExitDoor1 == OnOffStates.OFF && exitDoor1 != null)
                {
                    // OSDP items are also matched on ReaderAssociatedDoorId, and at most one item
                    // is removed per door.
                    var ModelItemDelete = this.ControllerModel.ModuleOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor1.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleOSDPItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor2 == OnOffStates.OFF && exitDoor2 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor2.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleOSDPItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor3 == OnOffStates.OFF && exitDoor3 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor3.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleOSDPItems.Remove(ModelItemDelete);
                    }
                }

                if (this.ControllerModel.ExitDoor4 == OnOffStates.OFF && exitDoor4 != null)
                {
                    var ModelItemDelete = this.ControllerModel.ModuleOSDPItems.FirstOrDefault(m => m.ReaderAssociatedDoorId == exitDoor4.DoorId);
                    if (ModelItemDelete != null)
                    {
                        this.ControllerModel.ModuleOSDPItems.Remove(ModelItemDelete);
                    }
                }
            }
        }

        /// <summary>
        /// For the KT1C90X, KT1C90X_ATS, KT1C95X and KT2C90X types, the limit is the number of
        /// doors in the Enabled state. For every other type, it is the sum of the integer values of
        /// the four exit-door states.
        /// </summary>
        public int GetMaxDoorReaders()
        {
            var doorReaders = 0;
            if (this.ControllerModel.KtType == KTTypes.KT1C90X || this.ControllerModel.KtType == KTTypes.KT1C90X_ATS)
            {
                return this.Doors.Count(x => x.State == StateType.Enabled);
            }
            if (this.ControllerModel.KtType == KTTypes.KT1C95X)
            {
                return this.Doors.Count(x => x.State == StateType.Enabled);
            }
            if (this.ControllerModel.KtType == KTTypes.KT2C90X)
            {
                return this.Doors.Count(x => x.State == StateType.Enabled);
            }

            doorReaders += (int)this.ControllerModel.ExitDoor1 + (int)this.ControllerModel.ExitDoor2 + (int)this.ControllerModel.ExitDoor3 + (int)this.ControllerModel.ExitDoor4;

            return doorReaders;
        }

        /// <summary>
        /// Returns the licensed door count, or 0 when the model has no value.
        /// </summary>
        public int GetMaxWirelessLocks()
        {
            if (!this.ControllerModel.NumberOfLicenseDoor.HasValue)
            {
                return 0;
            }
            return this.ControllerModel.NumberOfLicenseDoor.Value;
        }

        /// <summary>
        /// Starts the three service requests together and waits on Task.WhenAll, so a failure in
        /// any of them propagates as an exception instead of a false result. When it succeeds, the
        /// method always returns true.
        /// </summary>
        public async Task<bool> LoadAsync(int controllerId, CancellationToken cancellationToken)
        {
            //pull all required data simultaneously
            var controllerModelTask = ApplicationContext.ControllerService.GetAsync(controllerId, cancellationToken);
            var doorsTask = ApplicationContext.ControllerService.GetControllerDoorsAsync(controllerId, cancellationToken);
            var exitReaderTask = ApplicationContext.Current.ControllerService.GetDoorExitReaderInfosAsync(controllerId, cancellationToken);
            await Task.WhenAll(controllerModelTask, doorsTask, exitReaderTask);

            //once all async request are done -> set the result
            this.ControllerModel = await controllerModelTask;
            this.Doors = await doorsTask;
            var exitReadersResult = await exitReaderTask;
            // Sorting by main door number puts door 1's entries first, so the per-door lookups in
            // RemoveExitReaders read them in door order.
            this.ExitReader = exitReadersResult.OrderBy(x => x.MainDoorNumber).ToList();
            // A null KtType falls back to the enum's default value when looking up the properties.
            this.ktConfig = Renvenor.Entrapass.Web.UI.ApplicationContext.Current.ControllersProperties.GetControllerProperties(this.ControllerModel.KtType.GetValueOrDefault());
            this.ControllerKTSubType = EnumHelper.ToOrderedDictionary<KtSubTypes>();
            // A null subtype is looked up as the enum default, so the index points at that entry.
            this.SelectedKTSubTypeIndex = this.ControllerKTSubType.IndexOf(this.ControllerModel.KtSubType.GetValueOrDefault());
            // Both setup calls switch on ControllerFieldModel.KtType, the field model passed to
            // the constructor, not on the KtType of the loaded ControllerModel.
            this.SetTabularContent();
            this.SetVisibilityKtSubType();
            return true;
        }
        /// <summary>
        /// Hide or display IO Smart or Wiegand fields
        /// </summary>
        public void SetVisibilityKtSubType()
        {
            // The sub-type selector is shown only for KT1C90X and KT1C90X_ATS. Every other type,
            // listed or not, hides it.
            this.UseControllerSubTypeVisible = false;
            switch (this.ControllerFieldModel.KtType)
            {
                case KTTypes.KT1:
                case KTTypes.KT400:
                case KTTypes.KT101:
                case KTTypes.KT2C90X:
                case KTTypes.KT1C95X:
                    this.UseControllerSubTypeVisible = false;
                    break;

                case KTTypes.KT1C90X:
                case KTTypes.KT1C90X_ATS:
                    this.UseControllerSubTypeVisible = true;
                    break;
                default:
                    this.UseControllerSubTypeVisible = false;
                    break;
            }
        }
        /// <summary>
        /// Clears the tab flags, turns on the reader and wireless tabs that fit the controller
        /// type, and then always turns on the configuration, association and comment tabs. For
        /// example, KT1C95X gets IO Smart and wireless but no OSDP tabs. KT400 adds the visitor
        /// call settings tab.
        /// </summary>
        public void SetTabularContent()
        {
            this.HasConfigurationControl = false;
            this.HasIoSmartReadersControl = false;
            this.HasWirelessControl = false;
            this.HasAssociationControl = false;
            this.HasCommentControl = false;
            this.HasOSDPReadersControl = false;
            this.HasOSDPioSmartReadersControl = false;
            switch (this.ControllerFieldModel.KtType)
            {
                case KTTypes.KT1C90X:
                case KTTypes.KT1C90X_ATS:
                case KTTypes.KT2C90X:
                    this.HasIoSmartReadersControl = true;
                    this.HasWirelessControl = true;
                    this.HasOSDPReadersControl = true;
                    this.HasOSDPioSmartReadersControl = true;
                    break;
                case KTTypes.KT1C95X:
                    this.HasIoSmartReadersControl = true;
                    this.HasWirelessControl = true;
                    break;
                case KTTypes.KT400:
                    this.HasVisitorCallSettingsControl = true;
                    break;
                default:
                    break;
            }
            this.HasConfigurationControl = true;
            this.HasAssociationControl = true;
            this.HasCommentControl = true;
        }

        /// <summary>
        /// Fetches the reader drivers for the model's KtType and stores them sorted by name.
        /// KtType.Value throws if the type is null. If the request faults, task.Result throws
        /// inside the continuation, and the awaited task faults with an AggregateException.
        /// </summary>
        public async Task GetReaders(CancellationToken cancellationToken)
        {
            await this.ApplicationContext.ControllerService.GetReaderDriversAsync(this.ControllerModel.KtType.Value, cancellationToken)
                .ContinueWith(
                task =>
                {
                    this.Readers = task.Result.OrderBy(reader => reader.ReaderDriverName).ToList();
                }
                );
        }
        /// <summary>
        /// Does nothing when the model has no reader protocol. Otherwise it asks the view to show
        /// the tab for that protocol.
        /// </summary>
        public void SetReaderCommunicationProtocol()
        {
            if (!this.ControllerModel.ReaderCommunicationProtocolType.HasValue)
            {
                return;
            }
            this.controllerView.DisplayReaderProtocolTab(CommunicationReaderTypeSelectedVal());
        }
        public InputReaderCommunicationProtocolType? CommunicationReaderTypeSelectedVal()
        {
            return this.ControllerModel.ReaderCommunicationProtocolType;
        }

        /// <summary>
        /// Passes true only when the subtype is SE_WIFI_IOSmart. A null subtype compares unequal,
        /// so the view receives false.
        /// </summary>
        public void SetWiFiConfiguration()
        {
            this.controllerView.DisplayWiFiConfigurationTab(this.ControllerModel.KtSubType == KtSubTypes.SE_WIFI_IOSmart);
        }
    }
}
