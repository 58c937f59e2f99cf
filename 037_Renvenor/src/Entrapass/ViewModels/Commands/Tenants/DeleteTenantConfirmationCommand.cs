/*
 * Shows a warning dialog keyed by "DeleteTenantWindow", owned by the tenants window, and returns
 * its asynchronous result. The command itself deletes nothing and leaves the caller to act on the
 * user's answer.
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
    public class DeleteTenantConfirmationCommand : IAsyncModelCommand<TenantsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(TenantsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            return windowService.ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteTenantWindow", null, null, ""), model.Owner);
        }
    }
}
