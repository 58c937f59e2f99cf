using Indeed;
using Indeed.Handlers;
using Indeed.Services;
using Renvenor.Sollevio.Business.Queries.Doors;
using Renvenor.Sollevio.Framework.Interfaces.Commands;
using Renvenor.Sollevio.ViewModels.Dialog;
using Renvenor.Sollevio.ViewModels.Enums;
using Renvenor.Sollevio.ViewModels.Operation.Doors;
using Renvenor.Sollevio.Framework;
using System.Windows;
using Renvenor.Sollevio.Framework.Services;

namespace Renvenor.Sollevio.ViewModels.Commands.Doors
{
    /// <summary>
    /// Tells the user that a door's video cannot be shown. The returned result only reports how the
    /// dialog was closed.
    /// </summary>
    public class CantDisplayVideoNotifier : IAsyncModelCommand<DoorsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(DoorsViewModel model)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                                          .ShowDialogWindow(WindowType.DialogWindow, MakeDialogWindow(string.Empty), model.Owner);
        }

        /// <summary>
        /// The empty message passed in means the dialog relies on its "CantDisplayVideoWindow" key
        /// for any text it shows.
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
