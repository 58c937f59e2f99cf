/*
 * Shows a controller's connection name and firmware versions, and decides whether controller or
 * module firmware updates are offered. SetAsync is the entry point: it resolves the connection
 * name and, for the listed controller types, calls GetFirmwareVersion. GetFirmwareVersion reads
 * the current versions from the controller model, fetches the available firmware list from the
 * controller service and picks the matching next versions. It then compares current against next
 * through CompareVersionStrings, which also sets the update-button flags as a side effect, so the
 * order of those comparisons decides the final button state. The two update methods pass the
 * controller's id to the controller service.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Controllers.Information
{
    public class InformationViewModel : ViewModelBase
    {
        public InformationViewModel(ControllerViewModel model)
        {
            ControllerViewModel = model;
            IsControllerUpdateButtonEnabled = true;
            IsModuleUpdateButtonEnabled = true;
            IsNextPanelVisible = true;
            IsModuleVersionAvailable = false;
            IsGen2ModuleVersionAvailable = false;
            CurrentModuleVersion = string.Empty;
            CurrentGen2ModuleVersion = string.Empty;
            NextControllerVersion = string.Empty;
            NextModuleVersion = string.Empty;
            NextGen2ModuleVersion = string.Empty;
            // These assignments replace the empty strings set just above, so each of these
            // versions shows SR.Unknown until GetFirmwareVersion overwrites it.
            CurrentModuleVersion = SR.Unknown;
            CurrentGen2ModuleVersion = SR.Unknown;
            NextControllerVersion = SR.Unknown;
            NextModuleVersion = SR.Unknown;
            NextGen2ModuleVersion = SR.Unknown;
        }


        public ControllerViewModel ControllerViewModel { get; set; }

        public ConnectionModel ConnectionModel { get; set; }

        public bool IsSerialNumberAvailable
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsNextPanelVisible
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsControllerVersionUpdateAvailable
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public string ConnectionName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string CurrentControllerVersion
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string NextControllerVersion
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string NextModuleVersion
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string NextGen2ModuleVersion
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public bool IsControllerUpdateButtonEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsModuleUpdateButtonEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsModuleVersionAvailable
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsGen2ModuleVersionAvailable
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public string CurrentModuleVersion
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string CurrentGen2ModuleVersion
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public async Task SetAsync(CancellationToken cancellationToken)
        {
            // A ConnectionId of zero or less skips the lookup, and ConnectionName keeps whatever
            // value it already had.
            if (ControllerViewModel.ControllerFieldModel.ConnectionId > 0)
            {
                ConnectionModel = await ApplicationContext.ConnectionService.GetAsync(ControllerViewModel.ControllerFieldModel.ConnectionId, cancellationToken);

                // A null result from the connection service also leaves ConnectionName unchanged.
                if (ConnectionModel != null)
                {
                    ConnectionName = ApplicationContext.OperatorUsesPrimaryLanguage
                        ? ConnectionModel.PrimaryName
                        : ConnectionModel.SecondaryName;
                }
            }
            // Firmware versions and update flags are loaded only for these controller types; for
            // any other type the version properties keep their constructor values.
            if ((ControllerViewModel.ControllerModel.KtType == KTTypes.HR04T) ||
                (ControllerViewModel.ControllerModel.KtType == KTTypes.HR04TS) ||
                (ControllerViewModel.ControllerModel.KtType == KTTypes.HR04) ||
                (ControllerViewModel.ControllerFieldModel.KtType == KTTypes.HR04U) ||
                (ControllerViewModel.ControllerModel.KtType == KTTypes.HR04I) ||
                (ControllerViewModel.ControllerModel.KtType == KTTypes.HR04M) ||
                (ControllerViewModel.ControllerModel.KtType == KTTypes.HR04UPOE) ||
                (ControllerViewModel.ControllerModel.KtType == KTTypes.HR16))
            {
                await GetFirmwareVersion(cancellationToken);
            }

            // The serial number counts as available for every field type except Unknown.
            IsSerialNumberAvailable = (ControllerViewModel.ControllerFieldModel.KtType.Value == KTTypes.Unknown) ? false : true;
        }

        public async Task GetFirmwareVersion(CancellationToken cancellationToken)
        {
            // The current versions are copied first so CompareVersionStrings can replace blank
            // ones with SR.Unknown later in this method.
            CurrentControllerVersion = ControllerViewModel.ControllerModel.FirmwareVersion;
            CurrentModuleVersion = ControllerViewModel.ControllerModel.SmartCardReaderFirmwareVersion;
            CurrentGen2ModuleVersion = ControllerViewModel.ControllerModel.SmartCardReaderFirmwareVersionGen2;
            var versions = await ApplicationContext.ControllerService.GetFirmwareAsync(cancellationToken);
            string controllerNextVersion = string.Empty;
            string moduleNextVersion = string.Empty;
            string moduleGen2NextVersion = string.Empty;
            // With an empty firmware list the three next versions stay empty strings, so every
            // comparison below returns false.
            if (versions.Any())
            {
                // Octal-door HR04T/HR04TS controllers are matched by subtype, HR16 by exact
                // controller type, and everything else by field type through IsEqualType.
                // FirstOrDefault takes the first matching entry and yields null when none matches.
                if (ControllerViewModel.ControllerModel.KtSubType == KtSubTypes.OctalDoor &&
                    ((ControllerViewModel.ControllerFieldModel.KtType == KTTypes.HR04T) ||
                     (ControllerViewModel.ControllerFieldModel.KtType == KTTypes.HR04TS)))
                {
                    controllerNextVersion = versions
                        .FirstOrDefault(x => ControllerViewModel.ControllerModel.KtSubType.Value.IsEqualType(x.ControllerType.Value))?.FirmwareVersion;
                }
                else if (ControllerViewModel.ControllerFieldModel.KtType == KTTypes.HR16)
                {
                    controllerNextVersion = versions
                        .FirstOrDefault(x => x.ControllerType == ControllerTypes.HR16)?.FirmwareVersion;
                }
                else
                {
                    controllerNextVersion = versions
                        .FirstOrDefault(x => ControllerViewModel.ControllerFieldModel.KtType.Value.IsEqualType(x.ControllerType.Value))?.FirmwareVersion;
                }

                moduleNextVersion = versions.FirstOrDefault(x => x.ControllerType == ControllerTypes.SmartCardReader)?.FirmwareVersion;
                moduleGen2NextVersion = versions.FirstOrDefault(x => x.ControllerType == ControllerTypes.SmartCardReaderGen2)?.FirmwareVersion;
            }

            // Only a null (no matching entry) skips the update and keeps SR.Unknown; an empty
            // string from an empty list is still assigned, so the Next property becomes empty.
            if (controllerNextVersion != null)
            {
                NextControllerVersion = String.Format(controllerNextVersion);
            }

            if (moduleNextVersion != null)
            {
                NextModuleVersion = String.Format(moduleNextVersion);
            }

            if (moduleGen2NextVersion != null)
            {
                NextGen2ModuleVersion = String.Format(moduleGen2NextVersion);
            }

            // Properties cannot be passed by ref, so each version goes through the local q and is
            // written back, which stores the SR.Unknown substitution.
            string q = CurrentModuleVersion;
            IsModuleVersionAvailable = CompareVersionStrings(ref q, ref moduleNextVersion, true, IsModuleVersionAvailable);
            CurrentModuleVersion = q;

            q = CurrentGen2ModuleVersion;
            // The Gen1 result is passed in so the module button is enabled when either generation
            // has an update, provided the Gen2 current version is known. This call overwrites the
            // button state set by the Gen1 call. Example: Gen1 has an update but Gen2's current
            // version is blank, so it becomes SR.Unknown and the button ends disabled.
            IsGen2ModuleVersionAvailable = CompareVersionStrings(ref q, ref moduleGen2NextVersion, true, IsModuleVersionAvailable);
            CurrentGen2ModuleVersion = q;

            // Both module flags end up equal, true if either generation has a newer version.
            IsModuleVersionAvailable = IsGen2ModuleVersionAvailable = IsModuleVersionAvailable || IsGen2ModuleVersionAvailable;

            q = CurrentControllerVersion;
            // The controller comparison sets IsControllerUpdateButtonEnabled instead of the module
            // button.
            IsControllerVersionUpdateAvailable = CompareVersionStrings(ref q, ref controllerNextVersion, false, IsControllerVersionUpdateAvailable);
            CurrentControllerVersion = q;
        }

        /// <summary>
        /// Returns true when next parses as a higher version than current, e.g. current "1.2.3" and
        /// next "1.3.0". A blank current is replaced by SR.Unknown through the ref parameter and
        /// compared as 0.0.0, so any valid next reports an update while the matching button stays
        /// disabled.
        /// </summary>
        private bool CompareVersionStrings(
            ref string current,
            ref string next,
            bool isModule = false,
            bool isModuleG1VersionAvailable = false)
        {
            if (string.IsNullOrWhiteSpace(current))
            {
                current = SR.Unknown;
            }

            // A blank next returns before the button flags are touched, so the button keeps its
            // previous value.
            if (string.IsNullOrWhiteSpace(next))
            {
                return false;
            }

            var update = false;

            // If either string fails Version.TryParse (for example a single number like "5"),
            // update stays false and no update is offered.
            if (Version.TryParse(current.Equals(SR.Unknown) ? "0.0.0" : current, out var c)
                && Version.TryParse(next, out var n))
            {
                update = c < n;
            }

            if (isModule)
            {
                // The button needs both an update and a known current version.
                IsModuleUpdateButtonEnabled = update && current != SR.Unknown;
                // The Gen1 flag can enable the button on its own, as long as the current version
                // is known.
                IsModuleUpdateButtonEnabled = IsModuleUpdateButtonEnabled || (isModuleG1VersionAvailable && current != SR.Unknown);
            }
            else
            {
                IsControllerUpdateButtonEnabled = update && current != SR.Unknown;
            }

            return update;
        }

        /// <summary>
        /// Starts a controller firmware update for this controller's field-model id; the button
        /// flags are not checked here.
        /// </summary>
        public async Task UpdateControllerFirmwareAsync(CancellationToken cancellationToken)
        {
            await ApplicationContext.ControllerService.UpdateControllerFirmwareAsync(ControllerViewModel.ControllerFieldModel.Id, cancellationToken);
        }

        /// <summary>
        /// Starts a module firmware update for the same id; no per-generation choice is passed.
        /// </summary>
        public async Task UpdateModuleFirmwareAsync(CancellationToken cancellationToken)
        {
            await ApplicationContext.ControllerService.UpdateModuleFirmwareAsync(ControllerViewModel.ControllerFieldModel.Id, cancellationToken);
        }
    }
}
