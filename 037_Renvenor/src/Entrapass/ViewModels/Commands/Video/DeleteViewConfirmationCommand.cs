/*
 * Asks the user to confirm deleting a video view with a warning dialog keyed by "DeleteViewWindow"
 * and owned by the views window. The returned asynchronous result carries the answer; this command
 * deletes nothing.
 */
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Video;

namespace Renvenor.Entrapass.ViewModels.Commands.Video
{
    internal class DeleteViewConfirmationCommand : IAsyncModelCommand<VideosViewsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(VideosViewsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            return windowService.ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteViewWindow", null, null, ""), model.Owner);
        }
    }
}
