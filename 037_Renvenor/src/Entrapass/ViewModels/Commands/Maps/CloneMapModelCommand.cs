/*
 * Opens the map details dialog in Clone mode, seeded with the currently selected map. It returns
 * the dialog result without saving anything itself.
 */
using Indeed;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Maps.Configuration;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Operation.Maps;


namespace Renvenor.Entrapass.ViewModels.Commands.Maps
{
    internal class CloneMapModelCommand : IAsyncModelCommand<MapsViewModel, Framework.WindowResultArgs>
    {
        public IAsyncData<Framework.WindowResultArgs> Apply(MapsViewModel model)
        {

            // The configuration is built from the selected map's ID, so SelectedMap must be set.
            // CloneMode marks it as a copy, so the selected map is used only as the source.
            var graph = new GraphicConfigurationViewModel(model.SelectedMap.ID); graph.CloneMode = true;

            return Indeed.Services.ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow
                (WindowType.MapDetails,
                new MapWindowViewModel
                {
                    WindowMode = ChildWindowMode.Clone,
                    Map = graph
                },
                model.Owner);
        }
    }

}
