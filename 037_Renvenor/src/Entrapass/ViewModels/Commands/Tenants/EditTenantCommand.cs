/*
 * Opens the tenant window in Edit mode for the selected tenant, identified by its PkData, within
 * the selected tenant group, and returns the dialog's asynchronous result.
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
    public class EditTenantCommand : IAsyncModelCommand<TenantsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(TenantsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // SelectedTenant and SelectedTenantGroup are both read without null checks. Unlike the
            // add command, the schedule argument is 0 and the position argument is a fixed string.
            return windowService.ShowDialogWindow(WindowType.Tenant, new TenantWindowViewModel(model.Schedules, model.SelectedTenant.PkData, ChildWindowMode.Edit, model.SelectedTenantGroup.Id, 0, model.SelectedTenantGroup.TenantCodeLength, model.SelectedTenantGroup.TenantPinLength, "2") { HelpKey = "EditTenantWindow" }, model.Owner);
        }
    }
}
