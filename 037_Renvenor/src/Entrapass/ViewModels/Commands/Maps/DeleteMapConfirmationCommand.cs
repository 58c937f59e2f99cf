/*
 * Asks the user to confirm a map deletion by showing a warning dialog over the maps view's owner
 * window. It deletes nothing itself; the caller reads the returned dialog result to decide whether
 * to proceed.
 */
using Indeed;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Maps;
using Renvenor.Entrapass.ViewModels.Operation.Maps.Configuration;


namespace Renvenor.Entrapass.ViewModels.Commands.Maps
{
    internal class DeleteMapConfirmationCommand : IAsyncModelCommand<MapsViewModel, Framework.WindowResultArgs>
    {

        public IAsyncData<Framework.WindowResultArgs> Apply(MapsViewModel model)
        {

            // Resource key that the dialog uses to look up its warning content.
            string contentKey = "DeleteMapWindow";

            return Indeed.Services.ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow
                (WindowType.DialogWindow,
                new DialogWindowViewModel(DialogWindowMode.Warning, contentKey),
                model.Owner);

        }

    }

}
