/*
 * Shows an information dialog for a doors view model through the resolved window service, with the
 * model's Owner as the dialog's owner. The asynchronous window result goes back to the caller.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Doors;
using Renvenor.Entrapass.Framework;
using System.Windows;
using Renvenor.Entrapass.Framework.Services;

namespace Renvenor.Entrapass.ViewModels.Commands.Doors
{
    public class CantDisplayVideoNotifier : IAsyncModelCommand<DoorsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(DoorsViewModel model)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                                          .ShowDialogWindow(WindowType.DialogWindow, MakeDialogWindow(string.Empty), model.Owner);
        }

        /// <summary>
        /// Builds the information-mode dialog model from the given message text and the fixed
        /// "CantDisplayVideoWindow" string passed as its third argument.
        /// </summary>
        private DialogWindowViewModel MakeDialogWindow(string message)
        {
            return new DialogWindowViewModel(
                DialogWindowMode.Information,
                message,
                "CantDisplayVideoWindow");
        }
    }
}
