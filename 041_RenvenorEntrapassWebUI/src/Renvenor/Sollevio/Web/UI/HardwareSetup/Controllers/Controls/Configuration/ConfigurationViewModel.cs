/*
 * Drives a controller's configuration tab. Initialize picks which sections show from the
 * controller's KtType, fills the lookup lists and sets each selected index from the values stored
 * on ControllerViewModel.ControllerModel. It then loads the reader templates asynchronously. Every
 * Selected...Index setter maps a list position back to its key and writes that key onto the model,
 * so the lists must be loaded before any index is set. A reader protocol change arms a one-second
 * timer. When the timer fires, the change is checked against the tracked modules and the exit
 * doors, and a refused change shows a warning and restores the previous index.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Configuration
{
    public class ConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// Id of the first template that matches the controller's protocol, set by
        /// LoadReaderTemplates. It stays 0 when no template matches.
        /// </summary>
        public int FirstReaderTemplateId = 0;

        /// <summary>
        /// Created on the first protocol assignment and then reused. Its Elapsed handler stops it,
        /// so each start produces at most one check.
        /// </summary>
        private System.Timers.Timer checkProtocolTimer;

        /// <summary>
        /// When false, the next protocol assignment only sets this to true and does not start the
        /// timer. Initialize's first assignment and every rollback in CheckReaderProtocolValidation
        /// take that path, so neither triggers a new check.
        /// </summary>
        private bool isReaderProtocolTimerEnable;

        public ConfigurationViewModel(ControllerViewModel model, CancellationToken cancellationToken)
        {
            ControllerViewModel = model;
        }
        public ControllerViewModel ControllerViewModel { get; set; }

        #region Conditional Display

        public bool DisplayEndOfLineResistor
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool DisplayReaderProtocol
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool DisplayKeypad
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool DisplayModules
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool DisplayLED
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        /// <summary>Reader Board All Readers</summary>
        public bool DisplayReaderTypes
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        /// <summary>Reader Board Reader 1, 2 or Reader Board Reader 3, 4</summary>
        public bool DisplayReaderTypesWithExitDoors
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        #endregion

        #region Led

        // 1 on, 0 off
        public int StatusLEDIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                // Index 0 stores 1 and any other index stores 0. Example: a null StatusLeds
                // becomes -1 in Initialize, which maps to index 1, so once Initialize runs the
                // model holds 0 instead of null.
                if (value == 0)
                    ControllerViewModel.ControllerModel.StatusLeds = (int?)1;
                else
                    ControllerViewModel.ControllerModel.StatusLeds = (int?)0;
            }
        }

        public IOrderedDictionary<VitalLEDsType, string>
            VitalLEDs { get; private set; }

        public int SelectedVitalLEDIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                // The position is turned into its VitalLEDsType key, and the model stores that key
                // as an integer.
                var key = VitalLEDs.GetItem(value).Key;
                ControllerViewModel.ControllerModel.VitalLed = (int?)key;
            }
        }

        #endregion

        #region KeypadTypes

        public IOrderedDictionary<KeypadTypes, string> KeypadTypes { get; private set; }

        public int SelectedKeypadTypeIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                // Index 0 is always Undefined, because LoadEnums moves that entry to the front.
                var key = KeypadTypes.GetItem(value).Key;
                ControllerViewModel.ControllerModel.KeypadType = key;
            }
        }

        #endregion

        #region InputResistorType

        public IOrderedDictionary<InputResistorTypes, string> EndOfLineResistors { get; private set; }

        public int SelectedEndOfLineResistorIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);

                // Initialize sets this from IndexOf, so a stored resistor type that is missing
                // from the list gives -1 and GetItem fails here.
                var key = EndOfLineResistors.GetItem(value).Key;
                ControllerViewModel.ControllerModel.ResistorType = key;
            }
        }

        #endregion

        #region InputReaderCommunicationProtocolType

        public IOrderedDictionary<InputReaderCommunicationProtocolType, string> ReaderProtocol { get; private set; }

        public int SelectedReaderProtocolIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);

                // The key is written before SetReaderCommunicationProtocol runs, so that call sees
                // the new protocol. The model keeps the new value while the timer waits, and stays
                // that way unless the check rolls it back.
                var key = ReaderProtocol.GetItem(value).Key;
                ControllerViewModel.ControllerModel.ReaderCommunicationProtocolType = key;

                ControllerViewModel.SetReaderCommunicationProtocol();

                StartElapsedTimeTimer();
            }
        }

        /// <summary>
        /// Baseline that the validation compares against. It changes only when a change is
        /// accepted, and Initialize sets it equal to the stored protocol's index.
        /// </summary>
        public int PreviousReaderProtocolIndex
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }
        #region Handle ReaderCommunicationProtocolType change

        /// <summary>
        /// On the first assignment (from Initialize) the flag is false, so the flag is set and
        /// nothing else happens. Later user changes find the flag true and start the timer.
        /// Repeated changes within the second restart nothing new, because Start on a running timer
        /// keeps it running, and only one check follows.
        /// </summary>
        private void StartElapsedTimeTimer()
        {
            if (checkProtocolTimer == null)
            {
                // wait a little before handling new reader CommunicationProtocolType
                checkProtocolTimer = new System.Timers.Timer
                {
                    Interval = System.TimeSpan.FromSeconds(1).TotalMilliseconds
                };

                checkProtocolTimer.Elapsed += ElapsedTimeTimer_Elapsed;
            }

            if (!isReaderProtocolTimerEnable)
            {
                isReaderProtocolTimerEnable = true;
            }
            else
            {
                checkProtocolTimer.Start();
            }
        }

        /// <summary>
        /// No SynchronizingObject is set on the timer, so this handler runs on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        private void ElapsedTimeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stop time out
            checkProtocolTimer.Stop();

            // With no protocol stored there is nothing to check, and the timer stays stopped until
            // the next change.
            if (ControllerViewModel.ControllerModel.ReaderCommunicationProtocolType == null)
            {
                return;
            }

            // Check the validation of change the CommunicationProtocolType
            CheckReaderProtocolValidation();
        }

        /// <summary>
        /// The checks run against the protocol at PreviousReaderProtocolIndex. A change is refused
        /// when modules of the previous kind are tracked, or, when leaving None, when an exit door
        /// is On. A refused change shows a warning, clears the arming flag and restores the
        /// previous index. An accepted change moves the baseline to the new index.
        /// </summary>
        private void CheckReaderProtocolValidation()
        {
            if (SelectedReaderProtocolIndex == PreviousReaderProtocolIndex)
            {
                return;
            }

            // Handle previous selection of Kantech
            var previousProtocol = ReaderProtocol.GetItem(PreviousReaderProtocolIndex).Key;
            // Leaving None: while any exit door is On, this first branch refuses every target
            // protocol, whatever modules are tracked.
            if (previousProtocol == InputReaderCommunicationProtocolType.None)
            {
                // Check the validation of New OSDP reader
                if ((ControllerViewModel.TrackedModuleItemModels.Count > 0 && SelectedReaderProtocolIndex == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP))
                    || CheckOnOffState())
                {
                    ShowReaderCommunicationProtocolWarning(SR.Error, SR.ioSmartioModuleEnabledexitreaderAlreadyDefineMsgDescription);
                    isReaderProtocolTimerEnable = false;
                    // The rollback goes through the setter. It writes the previous key back to the
                    // model, calls SetReaderCommunicationProtocol again and, because the flag was
                    // cleared, only re-arms without starting the timer.
                    SelectedReaderProtocolIndex = PreviousReaderProtocolIndex;
                }

                // Check the validation of new OSDPIoSmartReader
                else if ((ControllerViewModel.TrackedModuleItemModels.Count > 0 && SelectedReaderProtocolIndex == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP_IO_SMART))
                    || CheckOnOffState())
                {
                    ShowReaderCommunicationProtocolWarning(SR.Error, SR.CantKantechToOSDPioSmart);
                    isReaderProtocolTimerEnable = false;
                    SelectedReaderProtocolIndex = PreviousReaderProtocolIndex;
                }
                else
                {
                    isReaderProtocolTimerEnable = true;
                    // Accepting here is what lets the next change be judged against this protocol.
                    PreviousReaderProtocolIndex = SelectedReaderProtocolIndex;
                }
            }

            // Handle previous selection of OSDPIoSmart
            else if (previousProtocol == InputReaderCommunicationProtocolType.OSDP_IO_SMART)
            {
                // Leaving OSDP_IO_SMART is refused only while ioSmart modules are tracked. With
                // none tracked, any target is accepted.
                if (ControllerViewModel.TrackedOsdpIoSmartModuleItemModels.Count > 0 && SelectedReaderProtocolIndex == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.None))
                {
                    ShowReaderCommunicationProtocolWarning(SR.Error, SR.CantOSDPioSmartToKantech);
                    isReaderProtocolTimerEnable = false;
                    SelectedReaderProtocolIndex = PreviousReaderProtocolIndex;
                }
                else if (ControllerViewModel.TrackedOsdpIoSmartModuleItemModels.Count > 0 && SelectedReaderProtocolIndex == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP))
                {
                    ShowReaderCommunicationProtocolWarning(SR.Error, SR.CantOSDPioSmartToOSDP);
                    isReaderProtocolTimerEnable = false;
                    SelectedReaderProtocolIndex = PreviousReaderProtocolIndex;
                }
                else
                {
                    isReaderProtocolTimerEnable = true;
                    PreviousReaderProtocolIndex = SelectedReaderProtocolIndex;
                }
            }

            // Handle previous selection of OSDP
            else if (previousProtocol == InputReaderCommunicationProtocolType.OSDP)
            {
                // Leaving OSDP follows the same pattern, checking the tracked OSDP modules.
                if (ControllerViewModel.TrackedOsdpModuleItemModels.Count > 0 && SelectedReaderProtocolIndex == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.None))
                {
                    ShowReaderCommunicationProtocolWarning(SR.Error, SR.OsdpReaderIsDefined);
                    isReaderProtocolTimerEnable = false;
                    SelectedReaderProtocolIndex = PreviousReaderProtocolIndex;
                }
                else if (ControllerViewModel.TrackedOsdpModuleItemModels.Count > 0 && SelectedReaderProtocolIndex == ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP_IO_SMART))
                {
                    ShowReaderCommunicationProtocolWarning(SR.Error, SR.CantOSDPToOSDPioSmart);
                    isReaderProtocolTimerEnable = false;
                    SelectedReaderProtocolIndex = PreviousReaderProtocolIndex;
                }
                else
                {
                    isReaderProtocolTimerEnable = true;
                    PreviousReaderProtocolIndex = SelectedReaderProtocolIndex;
                }
            }
        }

        /// <summary>
        /// True when at least one of the four exit doors is On.
        /// </summary>
        private bool CheckOnOffState()
        {
            if (
                ControllerViewModel.ControllerModel.ExitDoor1 == OnOffStates.On ||
                ControllerViewModel.ControllerModel.ExitDoor2 == OnOffStates.On ||
                ControllerViewModel.ControllerModel.ExitDoor3 == OnOffStates.On ||
                ControllerViewModel.ControllerModel.ExitDoor4 == OnOffStates.On)
            {
                return true;
            }
            return false;
        }

        private void ShowReaderCommunicationProtocolWarning(string msgTitle, string msg)
        {
            ApplicationContext.Current.WindowManager.ShowWarning(msgTitle, msg);
        }
        #endregion
        #endregion

        #region Escape Key

        public IOrderedDictionary<AsciiKeypadCode, string> EscapeKeys { get; private set; }

        public int SelectedEscapeKeyIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                var key = EscapeKeys.GetItem(value).Key;
                // The model keeps the escape key as the enum's integer in text form. Initialize
                // parses that text back.
                ControllerViewModel.ControllerModel.AsciiEscapeCode = ((int)key).ToString();
            }
        }

        #endregion

        #region BaudRates

        public IOrderedDictionary<BaudRate, string> BaudRates { get; private set; }

        public int SelectedBaudRateIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                // The combo's Items.Clear() (the list refilled for a new protocol) sets -1.
                if (value >= 0)
                {
                    var key = BaudRates.GetItem(value).Key;
                    // The rate is stored as the enum's integer in text form. The -1 that IndexOf
                    // gives for a rate missing from the list also lands here, so a missing rate
                    // leaves Rs485BaudRate unchanged.
                    ControllerViewModel.ControllerModel.Rs485BaudRate = ((int)key).ToString();
                }
            }
        }

        #endregion

        #region Reader Templates

        public IOrderedDictionary<int, string> ReaderTemplates { get; private set; }

        public int SelectedReaderTemplateIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                // The key at a position is the template Id. Index 0 is the None entry with key 0,
                // so choosing it stores 0, not null.
                ControllerViewModel.ControllerModel.ReaderTemplateId =
                    ReaderTemplates.GetItem(value).Key;
            }
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Order matters. The display flags are reset before the switch. LoadEnums runs before any
        /// index is set. The protocol index is set before its baseline is copied. The template
        /// index is set only after the templates are loaded, because ReaderTemplates stays null
        /// until then.
        /// </summary>
        public async Task Initialize(CancellationToken cancellationToken)
        {
            var model = ControllerViewModel.ControllerModel;

            // conditional display reader hardware setup
            DisplayReaderTypes = DisplayReaderTypesWithExitDoors = false;
            DisplayLED = DisplayModules = DisplayKeypad = DisplayReaderProtocol = DisplayEndOfLineResistor = false;

            // A KtType that is null or not listed in the switch leaves every section hidden.
            if (model.KtType != null)
            {
                // The ioSmart controllers are those ControllerViewModel gives the ioSmart tab (the
                // ones with OSDP take the protocol, KT1C90X and KT1C95X the exit-reader layout).
                switch (model.KtType.Value)
                {
                    case KTTypes.KT2C90X:
                        DisplayReaderTypes = DisplayLED = DisplayModules = DisplayKeypad = DisplayReaderProtocol = DisplayEndOfLineResistor = true;
                        break;
                    case KTTypes.KT1C95X:
                        DisplayReaderTypesWithExitDoors = DisplayLED = DisplayModules = DisplayKeypad = DisplayEndOfLineResistor = true;
                        break;
                    case KTTypes.ReaderBoardReader1or2:
                        DisplayReaderTypes = DisplayKeypad = DisplayEndOfLineResistor = true;
                        break;
                    case KTTypes.Reader1:
                        DisplayReaderTypes = DisplayKeypad = true;
                        break;
                    case KTTypes.Reader1RIN1ROUT:
                    case KTTypes.Reader303Board:
                        DisplayReaderTypes = DisplayKeypad = DisplayEndOfLineResistor = true;
                        break;
                    case KTTypes.KT1C90X:
                    case KTTypes.KT1C90X_ATS:
                        DisplayReaderTypesWithExitDoors = DisplayModules = DisplayKeypad = DisplayReaderProtocol = DisplayEndOfLineResistor = true;
                        break;
                }
            }

            // Each call replaces every list, so the indexes set below refer to these new lists.
            LoadEnums();

            // If a stored value is missing from the list, IndexOf gives -1 and the setter fails.
            // The resistor list loses OneK for two controller types unless OneK is already stored
            // on them.
            SelectedEndOfLineResistorIndex = EndOfLineResistors.IndexOf(model.ResistorType.GetValueOrDefault());
            SelectedReaderProtocolIndex = ReaderProtocol.IndexOf(model.ReaderCommunicationProtocolType.GetValueOrDefault());
            // Copying after the assignment makes the stored protocol the first baseline. No check
            // is pending yet, because that assignment only armed the flag.
            PreviousReaderProtocolIndex = SelectedReaderProtocolIndex;

            SelectedKeypadTypeIndex = KeypadTypes.IndexOf(model.KeypadType);

            var escapeKey = AsciiKeypadCode.NoEscape;
            // Unparsable or empty text falls back to NoEscape.
            if (int.TryParse(model.AsciiEscapeCode, out var escapeKeyInt))
                escapeKey = (AsciiKeypadCode)escapeKeyInt;

            SelectedEscapeKeyIndex = EscapeKeys.IndexOf(escapeKey);
            // A null VitalLed falls back to the enum's default value.
            SelectedVitalLEDIndex = VitalLEDs.IndexOf(model.VitalLed.HasValue ? (VitalLEDsType)model.VitalLed.Value : default (VitalLEDsType));

            var baudRate = default(BaudRate);
            // Unparsable text leaves default(BaudRate). If that value is not in the list, the
            // index is -1 and the setter skips the write.
            if (int.TryParse(model.Rs485BaudRate, out var intValue))
                baudRate = (BaudRate)intValue;

            SelectedBaudRateIndex = BaudRates.IndexOf(baudRate);

            var LED = model.StatusLeds ?? -1;         // disabled=-1, on=1, off=0
            StatusLEDIndex = LED == 1 ? 0 : 1;        // on=0, off=1

            // The continuation rethrows a fault or cancellation from loading before the template
            // lookup runs.
            await LoadReferences(cancellationToken).ContinueWith((task) =>
            {
                task.GetAwaiter().GetResult();
                // A stored Id that is not in the filtered list gives -1 from IndexOf. A null Id
                // selects index 0 (None), which writes 0 to the model.
                var templateId = model.ReaderTemplateId.HasValue ? model.ReaderTemplateId.Value : default(int) /* None */;
                SelectedReaderTemplateIndex = model.ReaderTemplateId.HasValue ? ReaderTemplates.IndexOf(templateId) : 0;
            });
        }

        #endregion

        #region Load

        /// <summary>
        /// Builds every list except the reader templates. KeypadTypes is reordered after it is
        /// built, and EndOfLineResistors may lose an entry depending on the controller.
        /// </summary>
        private void LoadEnums()
        {
            KeypadTypes = EnumHelper.ToOrderedDictionary<KeypadTypes>();

            // Remove Undefined as first item
            var kvp = EnumHelper.ToKeyValue(Renvenor.Entrapass.SmartService.Client.Business.Models.KeypadTypes.Undefined).Value;
            // Moves Undefined (the unknown keypad) to the front, so index 0 of the keypad list is always Undefined.
            KeypadTypes.Remove(kvp.Key);
            KeypadTypes.Insert(0, kvp.Key, kvp.Value);

            EndOfLineResistors = EnumHelper.ToOrderedDictionary<InputResistorTypes>();
            ReaderProtocol = EnumHelper.ToOrderedDictionary<InputReaderCommunicationProtocolType>();
            EscapeKeys = EnumHelper.ToOrderedDictionary<AsciiKeypadCode>();

            var ktType = ControllerViewModel.ControllerModel.KtType.GetValueOrDefault();
            // OneK is removed only for these two types, and only when it is not the value already
            // stored. That keeps IndexOf in Initialize from returning -1 for an existing OneK
            // setting.
            if ((ktType == KTTypes.Reader1RIN1ROUT || ktType == KTTypes.Reader303Board)
                && ControllerViewModel.ControllerModel.ResistorType.GetValueOrDefault() != InputResistorTypes.OneK)
            {
                EndOfLineResistors.Remove(InputResistorTypes.OneK);
            }

            // A fresh list on each call, so changes made to one screen's list never reach another.
            BaudRates = NewBaudRates();
            VitalLEDs = EnumHelper.ToOrderedDictionary<VitalLEDsType>();
        }

        /// <summary>
        /// Fixed list, fastest rate first. A stored rate that is not one of these five values
        /// will not be found by IndexOf. A new list on each call, as the screen removes and adds
        /// 9600; the controller wizard's first step offers the same rates.
        /// </summary>
        public static OrderedDictionary<BaudRate, string> NewBaudRates()
        {
            return new OrderedDictionary<BaudRate, string>
            {
                { BaudRate.Rate115200
                    , "115200" },
                { BaudRate.Rate57600
                    , "57600" },
                { BaudRate.Rate38400
                    , "38400" },
                { BaudRate.Rate19200
                    , "19200" },
                { BaudRate.Rate9600
                    , "9600" }
            };
        }

        /// <summary>
        /// Only the reader templates are loaded here. Initialize awaits this method before setting
        /// the template index.
        /// </summary>
        public async Task LoadReferences(CancellationToken cancellationToken)
        {
            await LoadReaderTemplates(cancellationToken);
        }

        /// <summary>
        /// Rebuilds ReaderTemplates for the controller's current protocol and resets
        /// FirstReaderTemplateId. It reads ReaderCommunicationProtocolType with .Value, so a null
        /// protocol throws InvalidOperationException here.
        /// </summary>
        private async Task LoadReaderTemplates(CancellationToken cancellationToken)
        {
            // The list is requested with every extra field (the template type among them), then filtered here by the
            // controller's own protocol.
            var items = await ApplicationContext.Current.SystemService.GetReaderTemplateListEXTAsync(ReaderTemplateFieldType.All, cancellationToken);               // initial list of templates (with their descriptions and template types)

            var templates = new OrderedDictionary<int, string>();
            templates.Add(0, SR.None);
            // Marks the first match in service order. Only that match's Id becomes
            // FirstReaderTemplateId.
            bool firstTemplate = true;
            FirstReaderTemplateId = 0;
            var templateType = Convert.ToInt32(ControllerViewModel.ControllerModel.ReaderCommunicationProtocolType.Value);
            templateType = templateType == 2 ? 1 : templateType; // if equals to OsdpIoSmart, change it to the OSDP
            foreach (var item in items)
            {
                // Template types and protocols are compared as integers after the remap above.
                // Templates of any other type are left out.
                if (Convert.ToInt32(item.TemplateType) == templateType)
                {
                    templates.Add(item.Id, item.Description1);
                    if (firstTemplate)
                    {
                        FirstReaderTemplateId = item.Id;
                        firstTemplate = false;
                    }
                }
            }
            // The list is assigned only after the loop, so readers never see a half-built list.
            ReaderTemplates = templates;
        }

        #endregion
    }
}
