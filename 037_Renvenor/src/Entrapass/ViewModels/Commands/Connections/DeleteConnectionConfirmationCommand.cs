/*
 * Asks the user, through a warning dialog keyed by "DeleteConnectionWindow", to confirm removing a
 * connection. The dialog is owned by the given view model's window, and its result is returned as
 * async data for the caller to act on.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.Commands.Connections
{
    internal class DeleteConnectionConfirmationCommand : IAsyncModelCommand<InjectableViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(InjectableViewModel model)
        {
            // Passing model.Owner parents the dialog to the view that raised the command, unlike
            // the card confirmations, which pass no owner.
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow
                   <DialogWindowViewModel>(WindowType.DialogWindow,
                                           new DialogWindowViewModel(DialogWindowMode.Warning,
                                                                     "DeleteConnectionWindow"),
                                           model.Owner);
        }
    }
}
