/*
 * Shows the welcome-email opt-in dialog in OperatorWelcomeEmailOptin mode, owned by the calling
 * view's window, and returns its result asynchronously. The two overloads build identical dialogs
 * and differ only in the view model that supplies the owner. One serves the single-operator window
 * and the other the operators list.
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
    public class SendOperatorWelcomeEmailWindowCommand : IAsyncModelCommand<OperatorWindowViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(OperatorWindowViewModel model)
        {
            var dialogWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            var dialodViewModel = new DialogWindowViewModel(DialogWindowMode.OperatorWelcomeEmailOptin, "SendOperatorWelcomeEmailWindow");
            return dialogWindowService.ShowDialogWindow(WindowType.DialogWindow, dialodViewModel, model.Owner);
        }

        /// <summary>
        /// Only the OperatorWindowViewModel overload fulfils IAsyncModelCommand, so this one is
        /// reachable only through the concrete type.
        /// </summary>
        public IAsyncData<WindowResultArgs> Apply(OperatorsViewModel model)
        {
            var dialogWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            var dialodViewModel = new DialogWindowViewModel(DialogWindowMode.OperatorWelcomeEmailOptin, "SendOperatorWelcomeEmailWindow");
            return dialogWindowService.ShowDialogWindow(WindowType.DialogWindow, dialodViewModel, model.Owner);
        }
    }
}
