/*
 * Holds two tenant group commands that each open a dialog and return its asynchronous result
 * without changing data themselves. One shows a delete warning and the other opens the tenant
 * group window in Edit mode.
 */
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Tenants
{
    internal class DeleteTenantGroupConfirmationCommand : IAsyncModelCommand<TenantsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(TenantsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // The warning carries only its localisation key; acting on a confirmed delete is left
            // to whoever consumes the returned result.
            return windowService.ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteTenantGroupWindow", null, null, ""), model.Owner);
        }
    }

    internal class EditTenantGroupModelCommand : IAsyncModelCommand<TenantsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(TenantsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // Reads SelectedTenantGroup.Id without a null check and passes the same Wiegand list
            // and description names as the add and clone commands, so the window gets the same
            // setup in all three modes.
            return windowService.ShowDialogWindow(WindowType.TenantGroup, new TenantGroupWindowViewModel(model.SelectedTenantGroup.Id, ChildWindowMode.Edit) { KTESWiegandList = model.KTESWiegandList, HelpKey = "EditTenantGroupWindow", DescriptionPrimaryName = model.DescriptionPrimaryName, DescriptionSecondaryName = model.DescriptionSecondaryName }, model.Owner);
        }
    }
}
