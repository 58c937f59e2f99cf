/*
 * Shows a warning confirmation dialog before a wireless lock is deleted, and returns the window
 * result asynchronously. It is built the same way as the module-deletion confirmation, with no
 * owner window.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Controller;

namespace Renvenor.Entrapass.ViewModels.Commands.Doors
{
    public class DeleteWirelessLockConfirmationCommand : IAsyncModelCommand<ControllerAdvancedSettingsWindowViewModel, WindowResultArgs>
    {
        internal DeleteWirelessLockConfirmationCommand()
        {
        }

        public IAsyncData<WindowResultArgs> Apply(ControllerAdvancedSettingsWindowViewModel model)
        {
            var dialogWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // Only this key string differs from DeleteModuleConfirmationCommand; the mode and
            // window type are the same.
            var dialogViewModel = new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteLicenseDoorWindow");
            return dialogWindowService.ShowDialogWindow(WindowType.DialogWindow, dialogViewModel);
        }
    }
}
