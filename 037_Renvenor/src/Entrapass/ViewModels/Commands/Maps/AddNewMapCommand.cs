/*
 * Opens the map details dialog in Add mode with a new, empty graphic configuration, owned by the
 * maps view's owner window. It returns the dialog result for the caller to act on; nothing is
 * saved here.
 */
using Indeed;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Maps;
using Renvenor.Entrapass.ViewModels.Operation.Maps.Configuration;


namespace Renvenor.Entrapass.ViewModels.Commands.Maps
{
    internal class AddNewMapCommand : IAsyncModelCommand<MapsViewModel, Framework.WindowResultArgs>
    {
        public IAsyncData<Framework.WindowResultArgs> Apply(MapsViewModel model)
        {
            return Indeed.Services.ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow
                    (WindowType.MapDetails,
                    new MapWindowViewModel
                    {
                        WindowMode = ChildWindowMode.Add,
                        Map = new GraphicConfigurationViewModel()
                    },
                    model.Owner);
        }
    }

}
