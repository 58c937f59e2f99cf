/*
 * Asks for confirmation before a dock view is deleted. Apply shows a warning dialog keyed
 * "DeleteDockViewWindow" and returns its asynchronous result for the caller to act on. Unlike the
 * access level confirmation, it passes no owner to ShowDialogWindow.
 */
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.DockViews;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.DockViews
{
    public class DeleteDockViewConfirmationCommand : IAsyncModelCommand<MiniDockViewViewModel, WindowResultArgs>
    {
        internal DeleteDockViewConfirmationCommand()
        {
        }

        public Indeed.IAsyncData<WindowResultArgs> Apply(MiniDockViewViewModel model)
        {
            return Indeed.Services.ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow(WindowType.DialogWindow,
                                                                            new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteDockViewWindow"));
        }
    }
}
