/*
 * Opens the floor group selector as a dialog owned by the access level details window and hands
 * back the window service's asynchronous result, so the caller learns the outcome only when the
 * dialog completes.
 */
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Schedules;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.FloorGroup;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    public class SelectFloorGroupCommand : IAsyncModelCommand<AccessLevelDetailsViewModel, WindowResultArgs>
    {
        #region IAsyncModelCommand<AccessLevelDetailsViewModel,WindowResultArgs> Members

        public IAsyncData<WindowResultArgs> Apply(AccessLevelDetailsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // The selector is built from the model's FloorGroupList as it stands when Apply runs,
            // so later changes to that list are not part of this call.
            return windowService.ShowDialogWindow(WindowType.FloorGroupSelector, new FloorGroupSelectorViewModel(model.FloorGroupList), model.Owner);
        }

        #endregion        
    }
}
