/*
 * Opens the tenant window in Add mode for the selected tenant group, seeded with the group's
 * default schedule, its code and PIN lengths, and a tenant position from the model, and returns
 * the dialog's asynchronous result.
 */
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Tenants
{
    internal class AddNewTenantCommand : IAsyncModelCommand<TenantsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(TenantsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // SelectedTenantGroup is read several times without a null check, so a group must be
            // selected before Apply is called.
            return windowService.ShowDialogWindow(WindowType.Tenant, new TenantWindowViewModel(model.Schedules, "0", ChildWindowMode.Add, model.SelectedTenantGroup.Id, model.SelectedTenantGroup.TenantDefaultSchedule, model.SelectedTenantGroup.TenantCodeLength, model.SelectedTenantGroup.TenantPinLength, model.GetValidTenantPosition()) { HelpKey = "AddTenantWindow" }, model.Owner);
        }
    }
}
