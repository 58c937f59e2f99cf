/*
 * Opens the floor group selector over the doors view. The selector is built from the doors model's
 * floor group list and the window allows several instances. The dialog result is returned as async
 * data so the caller can apply the chosen floor group.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Doors;
using Renvenor.Entrapass.ViewModels.Operation.FloorGroup;

namespace Renvenor.Entrapass.ViewModels.Commands.Doors
{
    public class SelectFloorGroupForDoorsCommand : IAsyncModelCommand<DoorsViewModel, WindowResultArgs>
    {
        /// <summary>
        /// Apply command
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IAsyncData<WindowResultArgs> Apply(DoorsViewModel model)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                        .ShowDialogWindow<FloorGroupSelectorViewModel>(
                        WindowType.FloorGroupSelector,
                        new FloorGroupSelectorViewModel(model.FloorGroupInfos),
                        model.Owner,
                        supportMultiWindows: true);
        }
    }
}
