/*
 * After a tenant add request returns, runs the window's ConfirmAndCloseCommand with the model's
 * own Tenant.ID. The response body is not read.
 */
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;

namespace Renvenor.Entrapass.ViewModels.Commands.Tenants
{
    internal class HandleAddTenantResponseCommand : BaseResponseModelCommand<TenantDTO, TenantWindowViewModel>
    {
        public HandleAddTenantResponseCommand(IRestResponse restResponse) : base(restResponse) { }

        public override void Apply(TenantWindowViewModel model)
        {
            model.ConfirmAndCloseCommand.Execute(model.Tenant.ID);
        }
    }
}
