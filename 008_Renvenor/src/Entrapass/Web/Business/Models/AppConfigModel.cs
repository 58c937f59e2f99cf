/*
 * Holds per-user application settings as bindable properties stored through the GetProperty and
 * SetProperty helpers inherited via ModelBase: mostly flags that suppress confirmation dialogs,
 * plus a tracking choice and an SSO login flag.
 */
namespace Renvenor.Entrapass.Web.Business.Models
{
    public class AppConfigModel : ModelBase
    {
        public AppConfigModel()
        {
        }

        public bool DisplaySwitchAccountWarning
        {
            // Only this flag passes a default of true, so the switch-account warning is shown
            // until a value is set; the Hide flags pass no default.
            get => GetProperty<bool>(defaultValue: true, name: nameof(DisplaySwitchAccountWarning));
            set => SetProperty(value, name: nameof(DisplaySwitchAccountWarning));
        }

        public bool HideWatchlistUnwatchDeviceDialog
        {
            get => GetProperty<bool>(name: nameof(HideWatchlistUnwatchDeviceDialog));
            set => SetProperty(value, name: nameof(HideWatchlistUnwatchDeviceDialog));
        }

        public bool HideRemovePhotoDialog
        {
            get => GetProperty<bool>(name: nameof(HideRemovePhotoDialog));
            set => SetProperty(value, name: nameof(HideRemovePhotoDialog));
        }

        public bool HideActionSchedulerSwitchWarning
        {
            get => GetProperty<bool>(name: nameof(HideActionSchedulerSwitchWarning));
            set => SetProperty(value, name: nameof(HideActionSchedulerSwitchWarning));
        }

        public bool HideLogoutWarning
        {
            get => GetProperty<bool>(name: nameof(HideLogoutWarning));
            set => SetProperty(value, name: nameof(HideLogoutWarning));
        }

        public bool? AllowTracking
        {
            get => GetProperty<bool?>(name: nameof(AllowTracking));
            set => SetProperty(value, name: nameof(AllowTracking));
        }

        public bool SSOLoginActive
        {
            get => GetProperty<bool>(name: nameof(SSOLoginActive));
            set => SetProperty(value, nameof(SSOLoginActive));
        }

        /// <summary>
        /// Makes every warning dialog appear again. The one positive flag goes back to true and the
        /// four Hide flags go to false, while AllowTracking and SSOLoginActive keep their values.
        /// </summary>
        public void ResetWarningDialogs()
        {
            DisplaySwitchAccountWarning = true;
            HideRemovePhotoDialog = false;
            HideWatchlistUnwatchDeviceDialog = false;
            HideLogoutWarning = false;
            HideActionSchedulerSwitchWarning = false;
        }
    }
}
