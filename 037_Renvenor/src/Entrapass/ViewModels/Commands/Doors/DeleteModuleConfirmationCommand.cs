/*
 * Shows a warning dialog asking the user to confirm deleting a module, and returns the window
 * result as async data for the caller to act on. No owner window is passed to ShowDialogWindow.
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
    public class DeleteModuleConfirmationCommand : IAsyncModelCommand<ControllerAdvancedSettingsWindowViewModel, WindowResultArgs>
    {
        internal DeleteModuleConfirmationCommand()
        {
        }

        public IAsyncData<WindowResultArgs> Apply(ControllerAdvancedSettingsWindowViewModel model)
        {
            var dialogWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // The key is handed to DialogWindowViewModel as given. The wireless-lock confirmation
            // builds the same dialog with a different key.
            var dialogViewModel = new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteModuleWindow");
            return dialogWindowService.ShowDialogWindow(WindowType.DialogWindow, dialogViewModel);
        }
    }
}
