/*
 * After a tenant edit request returns, runs ConfirmAndCloseCommand with the id already held in
 * model.Tenant, not one taken from the response.
 */
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;

namespace Renvenor.Entrapass.ViewModels.Commands.Tenants
{
    internal class HandleEditTenantResponseCommand : BaseResponseModelCommand<TenantDTO, TenantWindowViewModel>
    {
        public HandleEditTenantResponseCommand(IRestResponse restResponse) : base(restResponse) { }

        public override void Apply(TenantWindowViewModel model)
        {
            model.ConfirmAndCloseCommand.Execute(model.Tenant.ID);
        }
    }
}
