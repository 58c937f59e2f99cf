/*
 * Collects a new controller's settings from a hardware-setup wizard and copies most of them into a
 * ControllerModel, which SaveViewModel sends to the controller service. Several property setters
 * write straight into the shared ControllerModel, and the ControllerType setter also drives reader
 * visibility flags, the protocol index and UseRS485. The required call order is:
 * InitializeConnection, LoadReaderProtocol, and assigning DoorControls and DoorMergedControls
 * before SaveViewModel. SaveViewModel turns each enabled door control into door and reader/module
 * items and validates them, stopping at the first problem. On a problem it shows one error and
 * empties those lists; otherwise it saves the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    /// <summary>
    /// View model behind the add-controller wizard; it owns a single ControllerModel that the
    /// property setters and SaveViewModel fill in place.
    /// </summary>
    public class ControllerWizardViewModel : ViewModelBase
    {
        /// <summary>
        /// Filled only by InitializeConnection; ConnectionId dereferences it, so it must be loaded
        /// before that property is read.
        /// </summary>
        private ConnectionModel connectionModel;
        /// <summary>
        /// Supplies the CancellationToken passed to every controller service call in SaveViewModel.
        /// </summary>
        private readonly ViewBase view;

        /// <summary>
        /// Starts with an empty ControllerModel; the constructor sets IsFirstController and
        /// ParentConnectionType on the view model only and does not copy them to the model.
        /// </summary>
        public ControllerWizardViewModel(ViewBase view, SiteGatewayFieldModel parentSiteGateway, bool isFirstController, ConnectionType? parentConnectionType)
        {
            this.ParentSiteGateway = parentSiteGateway;
            this.IsFirstController = isFirstController;
            this.ParentConnectionType = parentConnectionType;
            this.ControllerModel = new ControllerModel();
            this.view = view;
        }

        public SiteGatewayFieldModel ParentSiteGateway { get; private set; }

        public ControllerModel ControllerModel { get; set; }

        /// <summary>
        /// Each change is stored for binding and also copied to ControllerModel.PrimaryName, so the
        /// model always holds the latest value.
        /// </summary>
        public string PrimaryName
        {
            get => this.GetProperty<string>();
            set
            {
                this.SetProperty(value);
                this.ControllerModel.PrimaryName = value;
            }
        }

        /// <summary>
        /// Copied into ControllerModel.SecondaryName on each change, in the same way as
        /// PrimaryName.
        /// </summary>
        public string SecondaryName
        {
            get => this.GetProperty<string>();
            set
            {
                this.SetProperty(value);
                this.ControllerModel.SecondaryName = value;
            }
        }

        /// <summary>
        /// Kept on the view model only; no shown code copies it into ControllerModel.
        /// </summary>
        public bool IsFirstController
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public ConnectionType? ParentConnectionType
        {
            get => this.GetProperty<ConnectionType?>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Set from the loaded connection in InitializeConnection; it is not copied into
        /// ControllerModel.
        /// </summary>
        public ConnectionType? ConnectionType
        {
            get => this.GetProperty<ConnectionType?>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// The setter stores the new type first, so the nested SelectedReaderProtocolIndex setter
        /// sees it when it decides UseRS485. It then switches the visibility flags and, for some
        /// types, the protocol index. Finally it writes KtType into the model. Example: KT410V2
        /// sets the index to 1, which puts the first ReaderProtocol entry on the model and turns
        /// UseRS485 on. For that reason, LoadReaderProtocol must run before this type is chosen.
        /// </summary>
        public KTTypes ControllerType
        {
            get => this.GetProperty<KTTypes>();
            set
            {
                this.SetProperty(value);

                switch (value)
                {
                    case KTTypes.KT100:
                    case KTTypes.KT300:
                    case KTTypes.KT3_Loop:
                        {
                            this.UseRS485Visible = false;
                            this.UseControllerSubTypeVisible = false;
                            this.ReaderCommunicationTypeVisible = false;
                            // Index 0 leaves the model's protocol untouched, because the index
                            // setter only copies values above 0. It also clears UseRS485, because
                            // these types are not in the setter's list.
                            this.SelectedReaderProtocolIndex = 0;
                            break;
                        }

                    case KTTypes.KT410V2:
                        {
                            this.UseRS485Visible = true;
                            this.ReaderCommunicationTypeVisible = false;
                            this.UseControllerSubTypeVisible = false;
                            this.SelectedReaderProtocolIndex = 1;
                            break;
                        }

                    // The protocol index is left as it was, so the reader protocol the user
                    // already picked survives switching to this type.
                    case KTTypes.KT400_Intellikey:
                        {
                            this.UseRS485Visible = false;
                            this.ReaderCommunicationTypeVisible = true;
                            this.UseControllerSubTypeVisible = false;
                            break;
                        }

                    case KTTypes.KT400_IntellikeyApollo:
                    case KTTypes.KT410_IntellikeyApollo:
                        {
                            this.UseRS485Visible = false;
                            this.UseControllerSubTypeVisible = true;
                            this.ReaderCommunicationTypeVisible = true;
                            break;
                        }

                    // UseRS485 is cleared here and then cleared again by the index setter, since
                    // unlisted types always get false.
                    default:
                        {
                            this.UseControllerSubTypeVisible = false;
                            this.UseRS485Visible = false;
                            this.UseRS485 = false;
                            this.SelectedReaderProtocolIndex = 0;
                            break;
                        }
                }

                this.ControllerModel.KtType = value;
            }
        }

        /// <summary>
        /// Mirrored into ControllerModel.KtSubType on every change.
        /// </summary>
        public KtSubTypes ControllerSubType
        {
            get => this.GetProperty<KtSubTypes>();
            set
            {
                this.SetProperty(value);
                this.ControllerModel.KtSubType = value;
            }
        }

        /// <summary>
        /// Kept for the sub-type selector only; unlike ControllerSubType it is not written into the
        /// model.
        /// </summary>
        public int SelectedKTSubTypeIndex
        {
            get => this.GetProperty<int>();
            set => this.SetProperty(value);
        }

        public bool UseControllerSubTypeVisible
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Mirrored into ControllerModel.SerialNumber on every change.
        /// </summary>
        public string SerialNnumber
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ControllerModel.SerialNumber = value;
            }
        }

        

        /// <summary>
        /// Kept on the view model only; the model receives the reader text through ReaderTypeValue.
        /// </summary>
        public int ReaderTypeIndex
        {
            get { return this.GetProperty<int>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// The chosen text becomes ControllerModel.ReaderDriverName1, the first reader driver.
        /// SaveViewModel always sets ReaderDriverName2 to empty.
        /// </summary>
        public string ReaderTypeValue
        {
            get => this.GetProperty<string>();
            set
            {
                this.SetProperty(value);
                this.ControllerModel.ReaderDriverName1 = value;
            }
        }

        /// <summary>
        /// Derived by the SelectedReaderProtocolIndex setter from the controller type and index,
        /// and cleared by the default ControllerType branch.
        /// </summary>
        public bool UseRS485
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool UseRS485Visible
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public const string NoReaderValue = "None";
        public const string IOSmartReaderValue = "ioSmart PELRERIA SSF Format";
        public const string IOProxPelreriaReaderValue = "IoProx PELRERIA XSF Format";
        public const string IOProxUKReaderValue = "IoProx UK 31 bits Wiegand";

        /// <summary>
        /// Filled by LoadReaderProtocol from the InputReaderCommunicationProtocolType enum. The
        /// selector index is offset by one against this dictionary: selector index n maps to entry
        /// n-1, which is why SaveViewModel compares against IndexOf(...) plus one.
        /// </summary>
        public IOrderedDictionary<InputReaderCommunicationProtocolType, string> ReaderProtocol { get; private set; }

        /// <summary>
        /// Example: index 3 writes the key at position 2 to ReaderCommunicationProtocolType. Index
        /// 0 or below keeps whatever protocol the model already had.
        /// </summary>
        public int SelectedReaderProtocolIndex
        {
            get => this.GetProperty<int>();
            set
            {
                this.SetProperty(value);
                if (value > 0)
                {
                    this.ControllerModel.ReaderCommunicationProtocolType = this.ReaderProtocol.GetItem(value - 1).Key;
                }

                // For the four listed types UseRS485 follows the just-stored index: it is true
                // unless the index is -1. Any other controller type forces it false.
                if (ControllerType == KTTypes.KT400_IntellikeyApollo ||
                    ControllerType == KTTypes.KT400_Intellikey ||
                    ControllerType == KTTypes.KT410_IntellikeyApollo ||
                    ControllerType == KTTypes.KT410V2)
                {
                    if (SelectedReaderProtocolIndex != -1)
                    {
                        UseRS485 = true;
                    }
                    else
                    {
                        UseRS485 = false;
                    }
                }
                else
                {
                    UseRS485 = false;
                }
            }
        }

        public bool ReaderCommunicationTypeVisible
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Reads the loaded connection's Id, which matches the id given to InitializeConnection.
        /// </summary>
        public int ConnectionId
        {
            get { return this.connectionModel.Id; }
        }

        public List<DoorConfigurationControl> DoorControls { get; set; }

        public List<DoorConfigurationMergedControl> DoorMergedControls { get; set; }

        /// <summary>
        /// Blocks on the async connection lookup through AsyncHelper.RunSync. It then copies the
        /// connection type to the view model and the id to the controller model, so the saved
        /// controller is attached to this connection.
        /// </summary>
        public void InitializeConnection(int connectionId)
        {
            this.connectionModel = AsyncHelper.RunSync(() =>
                this.ApplicationContext.ConnectionService.GetAsync(connectionId));
            this.ConnectionType = this.connectionModel.ConnectionType;
            this.ControllerModel.ConnectionId = connectionId;
        }

        /// <summary>
        /// Rebuilt on each call; both the protocol index setter (for values above 0) and
        /// SaveViewModel index into it, so it must be loaded first.
        /// </summary>
        public void LoadReaderProtocol()
        {
            this.ReaderProtocol = EnumHelper.ToOrderedDictionary<InputReaderCommunicationProtocolType>();
        }

        /// <summary>
        /// Created inside SaveViewModel; the SelectedBaudRateIndex setter reads it, so that index
        /// cannot be set before a save has started.
        /// </summary>
        public IOrderedDictionary<BaudRate, string> BaudRates { get; set; }

        /// <summary>
        /// Writes the numeric value of the selected BaudRate enum member as a string, not the
        /// display text beside it. Example: IndexOf(Rate9600) is 4, so GetItem(4).Key is Rate9600
        /// and its integer value is stored in Rs485BaudRate.
        /// </summary>
        public int SelectedBaudRateIndex
        {
            get => this.GetProperty<int>();
            set
            {
                this.SetProperty(value);
                this.ControllerModel.Rs485BaudRate = ((int)this.BaudRates.GetItem(value).Key).ToString();
            }
        }

        /// <summary>
        /// Returns -1 when door validation fails, after showing a localized error and emptying the
        /// door and module lists. It returns 1 when AddAsync reports success and 0 when it does
        /// not. The first lines fix settings the wizard does not ask for.
        /// </summary>
        public async Task<int> SaveViewModel()
        {
            this.ControllerModel.ReaderDriverName2 = string.Empty;
            this.ControllerModel.WaitForSecondAccessCard = 30;
            this.ControllerModel.FailsoftDelay = 45;
            this.ControllerModel.AsciiEscapeCode = 0.ToString();
            this.ControllerModel.KeypadType = KeypadTypes.None;

            // Every place that sets one of these flags also leaves the loop, so at most one is
            // true when the error checks run.
            var DuplicatedAddressFlag = false;
            var DuplicatedFlag = false;
            var InvalidSerialFlag = false;
            var MissingAddressFlag = false;

            // Rebuilt on every save; the listed order fixes the indexes, so Rate9600 sits at index
            // 4.
            this.BaudRates = new OrderedDictionary<BaudRate, string>
                {
                    { BaudRate.Rate115200, "115200" },
                    { BaudRate.Rate57600, "57600" },
                    { BaudRate.Rate38400, "38400" },
                    { BaudRate.Rate19200, "19200" },
                    { BaudRate.Rate9600, "9600" },
                };

            // Disabled doors are skipped entirely: they add no door, reader or module item and are
            // not validated.
            foreach (var doorConfig in this.DoorControls.Where(d => d.IsEnable))
            {
                // RequestExit is forced off for KT200 and KT1 whatever the checkbox shows.
                // LockType maps the fail-safe checkbox to FailSafe or FailSecure.
                var door = new DoorItemModel
                {
                    Number = doorConfig.DoorNumber,
                    PrimaryName = doorConfig.NamingField.PrimaryLanguage.Text ?? string.Empty,
                    SecondaryName = doorConfig.NamingField.SecondaryLanguage.Text ?? string.Empty,
                    LockType = doorConfig.IsFailSafe ? LockTypes.FailSafe : LockTypes.FailSecure,
                    Contact = doorConfig.IsDoorContact,
                    RequestExit = this.ControllerType != KTTypes.KT200 && this.ControllerType != KTTypes.KT1 && doorConfig.IsREX,
                };

                // OSDP branch. An address counts as a duplicate when another enabled door
                // (different DoorNumber) with any address selection has the same OSDPAddress. That
                // check runs before the serial is looked at.
                if (SelectedReaderProtocolIndex - 1 == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP)) // OSDP
                {
                    if (this.DoorControls.Where(d => d.IsEnable && d.AddressOSDPComboBox.SelectedIndex != -1).Any(x => x.OSDPAddress == doorConfig.OSDPAddress && x.DoorNumber != doorConfig.DoorNumber))
                    {
                        DuplicatedAddressFlag = true;
                        break;
                    }
                    // Only a selection above 0 produces an OSDP reader item; selection 0 passes
                    // the checks but adds nothing.
                    if (doorConfig.AddressOSDPComboBox.SelectedIndex > 0)
                    {
                        if (!string.IsNullOrEmpty(doorConfig.EntryIoSmartReaderSerial))
                        {
                            // OSDP serials must be digits only, at least 10 long and no greater
                            // than UInt32.MaxValue. Example: "0123456789" passes, while
                            // "4294967296" and "12345" fail.
                            if (CheckInvalidSerialNumber(doorConfig.EntryIoSmartReaderSerial, 10, true))
                            {
                                InvalidSerialFlag = true;
                                break;
                            }
                        }
                        
                        if (this.ControllerModel.ModuleOSDPItems == null)
                        {
                            this.ControllerModel.ModuleOSDPItems = new List<ModuleOSDPItemModel>();
                        }
                        // An empty serial is stored as ten zeros; the reader is tied to its door
                        // by DoorNumber.
                        this.ControllerModel.ModuleOSDPItems.Add(new ModuleOSDPItemModel
                        {
                            OSDPReaderAddress = Convert.ToInt32(doorConfig.OSDPAddress),
                            ReaderAssociatedDoorId = doorConfig.DoorNumber,
                            ReaderSerialNumber = string.IsNullOrEmpty(doorConfig.EntryIoSmartReaderSerial)
                                ? "0000000000"
                                : doorConfig.EntryIoSmartReaderSerial,
                            ReaderClass = 9,
                            ReaderType = 0
                        });
                    }
                    else
                    {
                        // A typed serial with no address selected at all (-1) stops the save; with
                        // selection 0 the serial is silently ignored.
                        if (!string.IsNullOrEmpty(doorConfig.EntryIoSmartReaderSerial) && doorConfig.AddressOSDPComboBox.SelectedIndex == -1)
                        {
                            MissingAddressFlag = true;
                            break;
                        }
                    }

                    // Either OSDP protocol forces RS-485 to 9600 through the SelectedBaudRateIndex
                    // setter. The value is the same on every pass through the loop.
                    this.SelectedBaudRateIndex = this.BaudRates.IndexOf(BaudRate.Rate9600);
                }
                else if (SelectedReaderProtocolIndex - 1 == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP_IO_SMART)) // ioSmart native SSP
                {
                    // ioSmart branch. Duplicate addresses are judged on IoSmartOSDPReaderAddress,
                    // but only among enabled doors whose OSDP address selector is not -1.
                    if (this.DoorControls.Where(d => d.IsEnable && d.AddressOSDPComboBox.SelectedIndex != -1).Any(x => x.IoSmartOSDPReaderAddress == doorConfig.IoSmartOSDPReaderAddress && x.DoorNumber != doorConfig.DoorNumber))
                    {
                        DuplicatedAddressFlag = true;
                        break;
                    }
                    if (doorConfig.AddressOSDPComboBox.SelectedIndex > 0)
                    {
                        if (!string.IsNullOrEmpty(doorConfig.EntryIoSmartReaderSerial))
                        {
                            // ioSmart serials must be hexadecimal and at least 8 characters long.
                            if (CheckInvalidSerialNumber(doorConfig.EntryIoSmartReaderSerial, 8, false))
                            {
                                InvalidSerialFlag = true;
                                break;
                            }
                        }

                        if (this.ControllerModel.ModuleIoSmartOSDPItems == null)
                        {
                            this.ControllerModel.ModuleIoSmartOSDPItems = new List<ModuleIoSmartOSDPItemModel>();
                        }
                        // The hex serial is stored as a decimal string: "000000FF" becomes "255"
                        // and an empty serial becomes "0". Convert.ToInt64 with base 16 throws
                        // OverflowException on more than 16 hex digits.
                        this.ControllerModel.ModuleIoSmartOSDPItems.Add(new ModuleIoSmartOSDPItemModel
                        {
                            IoSmartOSDPReaderAddress = Convert.ToInt32(doorConfig.IoSmartOSDPReaderAddress),
                            ReaderAssociatedDoorId = doorConfig.DoorNumber,
                            ReaderSerialNumber = string.IsNullOrEmpty(doorConfig.EntryIoSmartReaderSerial)
                                ? Convert.ToInt64("00000000", 16).ToString()
                                :Convert.ToInt64(doorConfig.EntryIoSmartReaderSerial, 16).ToString(),
                            ReaderClass = 9,
                            ReaderType = 1
                        });
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(doorConfig.EntryIoSmartReaderSerial) && doorConfig.AddressOSDPComboBox.SelectedIndex == -1)
                        {
                            MissingAddressFlag = true;
                            break;
                        }
                    }

                    this.SelectedBaudRateIndex = this.BaudRates.IndexOf(BaudRate.Rate9600);
                }
                else
                {
                    // Branch for all other protocols. The entry serial becomes a plain module item
                    // only if it is valid hex and no other enabled door has the same trimmed entry
                    // serial. Here validity is checked before duplicates, the reverse of the OSDP
                    // branches.
                    if (!string.IsNullOrEmpty(doorConfig.EntryIoSmartReaderSerial))
                    {
                        if (CheckInvalidSerialNumber(doorConfig.EntryIoSmartReaderSerial, 8, false))
                        {
                            InvalidSerialFlag = true;
                            break;
                        }
                        else
                        {
                            if (this.DoorControls.Where(d => d.IsEnable).Any(x => x.EntryIoSmartReaderSerial.Trim() == doorConfig.EntryIoSmartReaderSerial.Trim() && x.DoorNumber != doorConfig.DoorNumber))
                            {
                                DuplicatedFlag = true;
                                break;
                            }
                            else
                            {
                                if (this.ControllerModel.ModuleItems == null)
                                {
                                    this.ControllerModel.ModuleItems = new List<ModuleItemModel>();
                                }
                                // The module is tied to the door by DoorNumber.
                                this.ControllerModel.ModuleItems.Add(new ModuleItemModel
                                {
                                    ModuleAssociatedDoorId = doorConfig.DoorNumber,
                                    ModuleSerialNumber = doorConfig.EntryIoSmartReaderSerial,
                                    ModuleClass = 9,
                                    ModuleType = 1,
                                    ModuleTerminal1Usage = 0,
                                    ModuleTerminal2Usage = 0
                                });
                            }
                        }
                    }
                }

                // Stays null unless the controller is KT400_Intellikey, where it becomes the extra
                // exit door added after the entry door.
                DoorItemModel merge = null;
                // Only odd-numbered doors are checked. A door becomes SameDoor when some merged
                // control uses it as its LeftDoorControl; for example, door 1 in a merged pair is
                // flagged and its partner door 2 is not.
                if (doorConfig.DoorNumber % 2 == 1)
                {
                    if (this.DoorMergedControls.Count(md => md.LeftDoorControl == doorConfig) > 0)
                    {
                        door.SameDoor = true;
                    }
                }

                // For these types each door's exit setting goes into ExitDoor1 to ExitDoor4 by
                // door number; door numbers outside 1 to 4 set none of them.
                if (this.ControllerType == KTTypes.KT400_IntellikeyApollo || 
                    this.ControllerType == KTTypes.KT410_IntellikeyApollo ||
                    this.ControllerType == KTTypes.KT410V2)
                {
                    var ExitDoorEnabled = doorConfig.IsExitDoorEnabled ? OnOffStates.On : OnOffStates.Off;
                    var DoorNumber = doorConfig.DoorNumber;
                    switch (DoorNumber)
                    {
                        case 1:
                            this.ControllerModel.ExitDoor1 = (OnOffStates?) ExitDoorEnabled;
                            break;

                        case 2:
                            this.ControllerModel.ExitDoor2 = (OnOffStates?) ExitDoorEnabled;
                            break;

                        case 3:
                            this.ControllerModel.ExitDoor3 = (OnOffStates?) ExitDoorEnabled;
                            break;

                        case 4:
                            this.ControllerModel.ExitDoor4 = (OnOffStates?) ExitDoorEnabled;
                            break;
                    }

                    // The exit reader serial must differ from every other enabled door's exit
                    // serial and from every enabled door's entry serial, this door's own included.
                    // It must also be valid hex of at least 8 characters. These checks run
                    // whatever reader protocol is selected.
                    if (ExitDoorEnabled == OnOffStates.On)
                    {
                        if (!string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial))
                        {
                            if (this.DoorControls.Where(d => d.IsEnable).Any(x => x.ExitIoSmartReaderSerial.Trim() == doorConfig.ExitIoSmartReaderSerial.Trim() && x.DoorNumber != doorConfig.DoorNumber))
                            {
                                DuplicatedFlag = true;
                                break;
                            }
                            else if (this.DoorControls.Where(d => d.IsEnable).Any(x => x.EntryIoSmartReaderSerial.Trim() == doorConfig.ExitIoSmartReaderSerial.Trim()))
                            {
                                DuplicatedFlag = true;
                                break;
                            }

                            if (CheckInvalidSerialNumber(doorConfig.ExitIoSmartReaderSerial, 8, false))
                            {
                                InvalidSerialFlag = true;
                                break;
                            }
                            else
                            {
                                if (this.ControllerModel.ModuleItems == null)
                                {
                                    this.ControllerModel.ModuleItems = new List<ModuleItemModel>();
                                }
                                // Exit modules are numbered after the onboard doors. With an
                                // OnboardDoorMax of 4, door 2's exit reader is tied to door id 6.
                                this.ControllerModel.ModuleItems.Add(new ModuleItemModel
                                {
                                    ModuleAssociatedDoorId =
                                        doorConfig.DoorNumber +
                                        ApplicationContext.Current.ControllersProperties.GetControllerProperties(
                                                this.ControllerType)
                                            .OnboardDoorMax,
                                    ModuleSerialNumber = doorConfig.ExitIoSmartReaderSerial,
                                    ModuleClass = 9,
                                    ModuleType = 1,
                                    ModuleTerminal1Usage = 0,
                                    ModuleTerminal2Usage = 0
                                });
                            }
                        }
                    }
                }
                else if (this.ControllerType == KTTypes.KT400_Intellikey)
                {
                    this.ControllerModel.ExitDoor1 = OnOffStates.Off;
                    this.ControllerModel.ExitDoor2 = OnOffStates.Off;
                    merge = new DoorItemModel
                    {
                        Number = 2,
                        PrimaryName = (doorConfig.NamingField.PrimaryLanguage.Text ?? string.Empty) + " " + SR.Exit,
                        SecondaryName = (doorConfig.NamingField.SecondaryLanguage.Text ?? string.Empty) + " " + SR.Exit,
                        LockType = LockTypes.FailSafe,
                        Contact = doorConfig.IsDoorContact,
                        RequestExit = doorConfig.IsREX,
                        DoorType = DoorTypes.NormalDoor,
                        SameDoor = false
                    };

                    if (doorConfig.IsExitDoorEnabled)
                    {
                        if (SelectedReaderProtocolIndex - 1 ==
                            ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP)) // OSDP
                        {
                            // The exit address is compared with the OSDPAddress of every enabled
                            // door that has exit enabled and an exit address selection, this door
                            // included. An exit address equal to the door's own entry address
                            // therefore counts as a duplicate.
                            if (this.DoorControls
                                .Where(d => d.IsEnable && d.AddressExitOSDPComboBox.SelectedIndex != -1 && d.IsExitDoorEnabled)
                                .Any(x => x.OSDPAddress == doorConfig.OSDPExitAddress))
                            {
                                DuplicatedAddressFlag = true;
                                break;
                            }
                            else
                            {
                                if (doorConfig.AddressExitOSDPComboBox.SelectedIndex > 0)
                                {
                                    if (!string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial))
                                    {
                                        if (CheckInvalidSerialNumber(doorConfig.ExitIoSmartReaderSerial, 10, true))
                                        {
                                            InvalidSerialFlag = true;
                                            break;
                                        }
                                    }

                                    if (this.ControllerModel.ModuleOSDPItems == null)
                                    {
                                        this.ControllerModel.ModuleOSDPItems = new List<ModuleOSDPItemModel>();
                                    }

                                    // The exit reader is tied to the extra door's number, 2,
                                    // rather than to the entry door.
                                    this.ControllerModel.ModuleOSDPItems.Add(new ModuleOSDPItemModel
                                    {
                                        OSDPReaderAddress = Convert.ToInt32(doorConfig.OSDPExitAddress),
                                        ReaderAssociatedDoorId = merge.Number,
                                        ReaderSerialNumber = string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial)
                                            ? "0000000000"
                                            : doorConfig.ExitIoSmartReaderSerial,
                                        ReaderClass = 9,
                                        ReaderType = 0
                                    });
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial) && doorConfig.AddressExitOSDPComboBox.SelectedIndex == -1)
                                    {
                                        MissingAddressFlag = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (SelectedReaderProtocolIndex - 1 ==
                                 ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType
                                     .OSDP_IO_SMART)) // ioSmart native SSP
                        {
                            // Same steps as the OSDP exit branch, but the serial must be 8 or more
                            // hex characters. The item stores the serial converted to decimal and
                            // takes its address from IoSmartOSDPExitReaderAddress.
                            if (this.DoorControls
                                .Where(d => d.IsEnable && d.AddressExitOSDPComboBox.SelectedIndex != -1 && d.IsExitDoorEnabled)
                                .Any(x => x.OSDPAddress == doorConfig.OSDPExitAddress))
                            {
                                DuplicatedAddressFlag = true;
                                break;
                            }
                            else
                            {
                                if (doorConfig.AddressExitOSDPComboBox.SelectedIndex > 0)
                                {
                                    if (!string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial))
                                    {
                                        if (CheckInvalidSerialNumber(doorConfig.ExitIoSmartReaderSerial, 8, false))
                                        {
                                            InvalidSerialFlag = true;
                                            break;
                                        }
                                    }

                                    if (this.ControllerModel.ModuleIoSmartOSDPItems == null)
                                    {
                                        this.ControllerModel.ModuleIoSmartOSDPItems =
                                            new List<ModuleIoSmartOSDPItemModel>();
                                    }

                                    this.ControllerModel.ModuleIoSmartOSDPItems.Add(new ModuleIoSmartOSDPItemModel
                                    {
                                        IoSmartOSDPReaderAddress =
                                            Convert.ToInt32(doorConfig.IoSmartOSDPExitReaderAddress),
                                        ReaderAssociatedDoorId = merge.Number,
                                        ReaderSerialNumber = string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial)
                                            ? Convert.ToInt64("00000000", 16).ToString()
                                            : Convert.ToInt64(doorConfig.ExitIoSmartReaderSerial, 16).ToString(),
                                        ReaderClass = 9,
                                        ReaderType = 1
                                    });
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial) && doorConfig.AddressExitOSDPComboBox.SelectedIndex == -1)
                                    {
                                        MissingAddressFlag = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For other protocols the exit serial is only compared with this
                            // door's own entry serial, then checked for valid hex before a module
                            // item tied to door 2 is added.
                            if (!string.IsNullOrEmpty(doorConfig.ExitIoSmartReaderSerial))
                            {
                                if (doorConfig.EntryIoSmartReaderSerial.Trim() == doorConfig.ExitIoSmartReaderSerial.Trim())
                                {
                                    DuplicatedFlag = true;
                                    break;
                                }
                                else
                                {
                                    if (CheckInvalidSerialNumber(doorConfig.ExitIoSmartReaderSerial, 8, false))
                                    {
                                        InvalidSerialFlag = true;
                                        break;
                                    }
                                    else
                                    {
                                        if (this.ControllerModel.ModuleItems == null)
                                        {
                                            this.ControllerModel.ModuleItems = new List<ModuleItemModel>();
                                        }
                                        this.ControllerModel.ModuleItems.Add(new ModuleItemModel
                                        {
                                            ModuleAssociatedDoorId = merge.Number,
                                            ModuleSerialNumber = doorConfig.ExitIoSmartReaderSerial,
                                            ModuleClass = 9,
                                            ModuleType = 1,
                                            ModuleTerminal1Usage = 0,
                                            ModuleTerminal2Usage = 0
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // Each enabled door is added after its reader and module items, unless a
                // validation break skips it. For KT400_Intellikey with exit enabled, the exit door
                // follows directly after its entry door.
                if (this.ControllerModel.Doors == null)
                {
                    this.ControllerModel.Doors = new List<DoorItemModel>();
                }
                this.ControllerModel.Doors.Add(door);
                if (this.ControllerType == KTTypes.KT400_Intellikey && doorConfig.IsExitDoorEnabled)
                {
                    this.ControllerModel.Doors.Add(merge);
                }
            }

            // The loop may already have added items for earlier doors. Clearing them on every
            // error lets a later save start from empty lists instead of piling up duplicates.
            if (DuplicatedFlag)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.DuplicatedReaderSNValue);
                ClearEarlierItems();
                return -1;
            }
            else if (DuplicatedAddressFlag)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.DuplicatedAddressValue);
                ClearEarlierItems();
                return -1;
            }
            else if (InvalidSerialFlag)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.InvalidSerialNumber);
                ClearEarlierItems();
                return -1;
            }
            else if (MissingAddressFlag)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.CantSaveWithoutAddress);
                ClearEarlierItems();
                return -1;
            }

            // The wizard's cancellation token is passed through, so closing the view can cancel
            // the add.
            var response = await this.ApplicationContext.ControllerService.AddAsync(this.ControllerModel, this.view.CancellationToken);
            // For KT300 a follow-up reads the controller's extra settings by ControllerModel.Id,
            // sets WiegandOutputFormat to 2 and writes them back. This runs whether or not the add
            // reported success.
            if (this.ControllerModel.KtType == KTTypes.KT300)
            {
                var intellikeyeModel = await ApplicationContext.Current.ControllerService.GetKtesAsync(this.ControllerModel.Id, view.CancellationToken);
                intellikeyeModel.WiegandOutputFormat = 2;
                await ApplicationContext.Current.ControllerService.UpdateKtesAsync(intellikeyeModel, view.CancellationToken);
            }
            return response ? 1 : 0;

        }

        /// <summary>
        /// Returns true when the serial is invalid. Both modes accept any length of at least
        /// requiredLength. In digit mode an all-digit string too long for a long makes long.Parse
        /// throw OverflowException; an empty string would throw FormatException, though every
        /// caller checks for empty first.
        /// </summary>
        private bool CheckInvalidSerialNumber(string serialNumber, int requiredLength, bool isDigitOnly)
        {
            if (isDigitOnly)
            {
                var regexDigit = new Regex("^[0-9]*$");
                return !regexDigit.IsMatch(serialNumber) || long.Parse(serialNumber) < 0 || ulong.Parse(serialNumber) > UInt32.MaxValue || serialNumber.Length < requiredLength || serialNumber.Any(char.IsWhiteSpace);
            }
            else
            {
                var regexHex = new Regex("^[a-fA-F0-9]*$");
                return !regexHex.IsMatch(serialNumber) || serialNumber.Length < requiredLength || serialNumber.Any(char.IsWhiteSpace);
            }
        }

        /// <summary>
        /// Empties the Doors list and the three module lists but keeps the list instances. Scalar
        /// settings such as the ExitDoor flags and the baud rate stay as SaveViewModel left them.
        /// </summary>
        public void ClearEarlierItems()
        {
            if (this.ControllerModel.Doors != null)
            {
                this.ControllerModel.Doors.Clear();
            }
            if (this.ControllerModel.ModuleOSDPItems != null)
            {
                this.ControllerModel.ModuleOSDPItems.Clear();
            }
            if (this.ControllerModel.ModuleItems != null)
            {
                this.ControllerModel.ModuleItems.Clear();
            }
            if (this.ControllerModel.ModuleIoSmartOSDPItems != null)
            {
                this.ControllerModel.ModuleIoSmartOSDPItems.Clear();
            }
        }
    }
}
