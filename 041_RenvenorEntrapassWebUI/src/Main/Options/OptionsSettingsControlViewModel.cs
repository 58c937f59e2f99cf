/*
 * Carries out the two reset actions confirmed in the settings control. The operator space is reset
 * only when CloseOtherTabPageOrUndockedTab returns true; otherwise nothing changes. Resetting
 * warning dialogs goes straight to the application configuration.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.Business;
using Renvenor.Entrapass.Web.Business.Services;
using Renvenor.Entrapass.Web.UI.NativeWindow;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsSettingsControlViewModel : ViewModelBase
    {
        public OptionsSettingsControlViewModel()
        { }

        public void ResetOperatorSettings()
        {
            if (this.ApplicationContext.MainTab.CloseOtherTabPageOrUndockedTab())
            {
                this.ApplicationContext.ResetOperatorSpace();
            }
        }

        public void ResetWarningDialogs()
        {
            this.ApplicationContext.AppConfig.ResetWarningDialogs();
        }
    }
}
