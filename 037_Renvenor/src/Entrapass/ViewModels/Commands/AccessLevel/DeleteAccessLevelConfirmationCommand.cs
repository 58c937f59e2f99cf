/*
 * Asks for confirmation before an access level is deleted. Apply shows a warning dialog window
 * keyed "DeleteAccessLevelWindow", owned by the view model's Owner, and returns its asynchronous
 * result so the caller can act on the user's answer.
 */
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Indeed.Services;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class DeleteAccessLevelConfirmationCommand : IAsyncModelCommand<AccessLevelViewModel, WindowResultArgs>
    {
        public Indeed.IAsyncData<WindowResultArgs> Apply(AccessLevelViewModel model)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.DialogWindow,
                                  new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteAccessLevelWindow"),
                                  model.Owner);
        }
    }
}
