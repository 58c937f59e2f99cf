/*
 * Opens the tenant group window in Add mode with id "0", copying the parent view model's
 * KTESWiegandList and description names into it, and returns the dialog's asynchronous result.
 */
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;
using Renvenor.Entrapass.ViewModels.Enums;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Business.Contexts;

namespace Renvenor.Entrapass.ViewModels.Commands.Tenants
{
    internal class AddNewTenantGroupCommand : IAsyncModelCommand<TenantsViewModel, WindowResultArgs>
    {
        internal AddNewTenantGroupCommand(RenvenorContext context) {}

        public IAsyncData<WindowResultArgs> Apply(TenantsViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // Unlike the edit and clone commands, nothing here reads a selected tenant group, so
            // Apply works with no selection.
            return windowService.ShowDialogWindow(WindowType.TenantGroup, new TenantGroupWindowViewModel("0", ChildWindowMode.Add) { KTESWiegandList = model.KTESWiegandList, HelpKey = "AddTenantGroupWindow", DescriptionPrimaryName = model.DescriptionPrimaryName, DescriptionSecondaryName = model.DescriptionSecondaryName }, model.Owner);
        }
    }
}
