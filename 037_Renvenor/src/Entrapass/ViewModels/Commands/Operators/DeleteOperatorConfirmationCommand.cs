/*
 * Shows a warning dialog asking the user to confirm deleting an operator. The dialog is owned by
 * the operators view's window, and its result is returned as async data.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    public class DeleteOperatorConfirmationCommand : IAsyncModelCommand<OperatorsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(OperatorsViewModel model)
        {
            // The same dialog service instance is resolved on each call from the global
            // ServiceProvider.
            var dialogWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            var dialodViewModel = new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteOperatorWindow");
            return dialogWindowService.ShowDialogWindow(WindowType.DialogWindow, dialodViewModel, model.Owner);
        }
    }
}
