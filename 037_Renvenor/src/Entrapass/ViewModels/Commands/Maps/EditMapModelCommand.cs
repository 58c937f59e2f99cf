/*
 * Opens the map details dialog in Edit mode for the currently selected map, owned by the maps
 * view's owner window, and returns the dialog result.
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
    internal class EditMapModelCommand : IAsyncModelCommand<MapsViewModel, Framework.WindowResultArgs>
    {
        public IAsyncData<Framework.WindowResultArgs> Apply(MapsViewModel model)
        {
            return Indeed.Services.ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow
                (WindowType.MapDetails, MakeDetailsViewModel(model), model.Owner);
        }

        /// <summary>
        /// Builds a graphic configuration from the selected map's ID without clone mode, so edits
        /// apply to that map; SelectedMap must not be null.
        /// </summary>
        private static MapWindowViewModel MakeDetailsViewModel(MapsViewModel model)
        {

            var graph = new GraphicConfigurationViewModel(model.SelectedMap.ID);

            return new MapWindowViewModel
            {
                WindowMode = ChildWindowMode.Edit,
                Map = graph
            };
        }

    }

}
