using System.Linq;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesVisitorCallSettings
{
    /// <summary>
    /// View-Model for KtesVisitorCallSettingsControl
    /// </summary>
    public class KtesVisitorCallSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor of KtesVisitorCallSettingsViewModel
        /// </summary>
        public KtesVisitorCallSettingsViewModel(KtesControllerViewModel model)
        {
            KtesControllerViewModel = model;
        }

        /// <summary>
        /// KtesControllerViewModel
        /// </summary>
        public KtesControllerViewModel KtesControllerViewModel { get; set; }

        /// <summary>
        /// SelectedAccessGrantedKey
        /// </summary>
        public AsciiKeypadCode? SelectedAccessGrantedKey { get; set; }

        /// <summary>
        /// SelectedAccessDeniedKey
        /// </summary>
        public AsciiKeypadCode? SelectedAccessDeniedKey { get; set; }

        /// <summary>
        /// SelectedAccessAuxRelayKey
        /// </summary>
        public AsciiKeypadCode? SelectedAccessAuxRelayKey { get; set; }

        /// <summary>
        /// AccessGrantedKeypadKeys
        /// </summary>
        public IOrderedDictionary<AsciiKeypadCode, string> AccessGrantedKeypadKeys { get; set; }

        /// <summary>
        /// AccessDeniedKeypadKeys
        /// </summary>
        public IOrderedDictionary<AsciiKeypadCode, string> AccessDeniedKeypadKeys { get; set; }

        /// <summary>
        /// AccessAuxRelayKeypadKeys
        /// </summary>
        public IOrderedDictionary<AsciiKeypadCode, string> AccessAuxRelayKeypadKeys { get; set; }

        /// <summary>
        /// GrantedKeypadKeyIndex
        /// </summary>
        public int SelectedGrantedKeypadKeyIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                // The index is stored before it is mapped back to a key. Writing it also pushes
                // the chosen key into the controller model, so an index change directly alters the
                // saved settings.
                SetProperty(value);
                if (value >= 0 && value <= AccessGrantedKeypadKeys.Count)
                {
                    var key = AccessGrantedKeypadKeys.ElementAt(value).Key;
                    SelectedAccessGrantedKey = key;
                    KtesControllerViewModel.KtesModel.KeyAccGrantedByTenant = key;
                }
                else
                {
                    SelectedAccessGrantedKey = null;
                    KtesControllerViewModel.KtesModel.KeyAccGrantedByTenant = null;
                }
            }
        }

        /// <summary>
        /// DeniedKeypadKeyIndex
        /// </summary>
        public int SelectedDeniedKeypadKeyIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                if (value >= 0 && value <= AccessDeniedKeypadKeys.Count)
                {
                    var key = AccessDeniedKeypadKeys.ElementAt(value).Key;
                    SelectedAccessDeniedKey = key;
                    KtesControllerViewModel.KtesModel.KeyAccDeniedByTenant = key;
                }
                else
                {
                    SelectedAccessDeniedKey = null;
                    KtesControllerViewModel.KtesModel.KeyAccDeniedByTenant = null;
                }
            }
        }

        /// <summary>
        /// AuxiliaryKeypadKeyIndex
        /// </summary>
        public int SelectedAuxiliaryTenantKeypadKeyIndex
        {
            get { return GetProperty<int>(); }
            set
            {
                SetProperty(value);
                if (value >= 0 && value <= AccessAuxRelayKeypadKeys.Count)
                {
                    var key = AccessAuxRelayKeypadKeys.ElementAt(value).Key;
                    SelectedAccessAuxRelayKey = key;
                    KtesControllerViewModel.KtesModel.KeyAuxRelayByTenant = key;
                }
                else
                {
                    SelectedAccessAuxRelayKey = null;
                    KtesControllerViewModel.KtesModel.KeyAuxRelayByTenant = null;
                }
            }
        }

        /// <summary>
        /// Updates indexes for UI
        /// </summary>
        public void UpdateIndexes()
        {
            // Each assignment runs the index setter, which writes the resolved key back into the
            // model. Callers must ensure all three selections hold values first.
            SelectedGrantedKeypadKeyIndex = GetKeypadCodeIndex(AccessGrantedKeypadKeys, SelectedAccessGrantedKey.Value);
            SelectedDeniedKeypadKeyIndex = GetKeypadCodeIndex(AccessDeniedKeypadKeys, SelectedAccessDeniedKey.Value);
            SelectedAuxiliaryTenantKeypadKeyIndex = GetKeypadCodeIndex(AccessAuxRelayKeypadKeys, SelectedAccessAuxRelayKey.Value);
        }

        /// <summary>
        /// Removes existing items from dictionaries
        /// </summary>
        public void RebuildKeypadKeys()
        {
            // Each list is rebuilt from the full enum every time, so a key released by changing
            // another role's selection becomes selectable again.
            AccessGrantedKeypadKeys = EnumHelper.ToOrderedDictionary<AsciiKeypadCode>();
            AccessDeniedKeypadKeys = EnumHelper.ToOrderedDictionary<AsciiKeypadCode>();
            AccessAuxRelayKeypadKeys = EnumHelper.ToOrderedDictionary<AsciiKeypadCode>();

            if (SelectedAccessGrantedKey.GetValueOrDefault() != AsciiKeypadCode.None)
            {
                // Each list drops the keys already chosen for the other two roles, so no two roles
                // can be offered the same key. None is never removed, so all three lists keep it
                // and several roles can stay unassigned at once.
                AccessDeniedKeypadKeys.Remove(SelectedAccessGrantedKey.Value);
                AccessAuxRelayKeypadKeys.Remove(SelectedAccessGrantedKey.Value);
            }

            if (SelectedAccessDeniedKey.GetValueOrDefault() != AsciiKeypadCode.None)
            {
                AccessGrantedKeypadKeys.Remove(SelectedAccessDeniedKey.Value);
                AccessAuxRelayKeypadKeys.Remove(SelectedAccessDeniedKey.Value);
            }

            if (SelectedAccessAuxRelayKey.GetValueOrDefault() != AsciiKeypadCode.None)
            {
                AccessGrantedKeypadKeys.Remove(SelectedAccessAuxRelayKey.Value);
                AccessDeniedKeypadKeys.Remove(SelectedAccessAuxRelayKey.Value);
            }
        }

        /// <summary>
        /// Sets default values for keys
        /// </summary>
        public bool Set(CancellationToken cancellationToken)
        {
            // These full lists are replaced straight away by RebuildKeypadKeys, but they give the
            // properties a value before the selections are read.
            AccessGrantedKeypadKeys = EnumHelper.ToOrderedDictionary<AsciiKeypadCode>();
            AccessDeniedKeypadKeys = EnumHelper.ToOrderedDictionary<AsciiKeypadCode>();
            AccessAuxRelayKeypadKeys = EnumHelper.ToOrderedDictionary<AsciiKeypadCode>();

            // A missing model value falls back to the default granted key. Denied uses its own
            // default, and the auxiliary relay falls back to None, meaning unassigned.
            SelectedAccessGrantedKey = KtesControllerViewModel.KtesModel.KeyAccGrantedByTenant ?? AsciiKeypadCode.DEFAULT_KEY_GRANTED;
            SelectedAccessDeniedKey = KtesControllerViewModel.KtesModel.KeyAccDeniedByTenant ?? AsciiKeypadCode.DEFAULT_KEY_DENIED;
            SelectedAccessAuxRelayKey = KtesControllerViewModel.KtesModel.KeyAuxRelayByTenant ?? AsciiKeypadCode.None;

            // Lists must be filtered before indexes are computed, because each index is a position
            // within its own filtered list and not within the full enum.
            RebuildKeypadKeys();
            UpdateIndexes();

            return true;
        }

        /// <summary>
        /// Gets index of keypad in dictionary
        /// </summary>
        /// <param name="dictionary">Ordered dictionary</param>
        /// <param name="key">Key to search with</param>
        public static int GetKeypadCodeIndex(IOrderedDictionary<AsciiKeypadCode, string> dictionary, AsciiKeypadCode key)
        {
            for (var i = 0; i < dictionary.Count; i++)
            {
                // Positions follow the dictionary's enumeration order. For example, if the list is
                // None, A, B, C and B was removed for another role, C is found at 2 rather than 3.
                if (dictionary.Skip(i).First().Key == key)
                {
                    return i;
                }
            }

            // A key missing from the list yields -1. The index setters turn this into a null
            // selection and a null model value.
            return -1;
        }
    }
}
