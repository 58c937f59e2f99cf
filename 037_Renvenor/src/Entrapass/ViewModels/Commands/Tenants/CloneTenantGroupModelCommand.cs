/*
 * Opens the tenant group window in Clone mode for the selected group's id and passes the same
 * Wiegand list and description names as the add and edit commands. It returns the dialog's
 * asynchronous result.
 */
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Tenants
{
    internal class CloneTenantGroupModelCommand : IAsyncModelCommand<TenantsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(TenantsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // SelectedTenantGroup is read without a null check, so a group must be selected first.
            return windowService.ShowDialogWindow(WindowType.TenantGroup, new TenantGroupWindowViewModel(model.SelectedTenantGroup.Id, ChildWindowMode.Clone) { KTESWiegandList = model.KTESWiegandList, HelpKey = "CloneTenantGroupWindow", DescriptionPrimaryName = model.DescriptionPrimaryName, DescriptionSecondaryName = model.DescriptionSecondaryName }, model.Owner);
        }
    }
}
