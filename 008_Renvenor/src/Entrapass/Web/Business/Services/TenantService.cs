/*
 * Passes tenant and tenant group requests straight to the SmartService context's tenant client.
 * Each method returns the client's task without awaiting it, so exceptions and cancellation reach
 * the caller unchanged. Add, update and delete calls return the client's boolean result as is.
 * Most tokens default to none, so a call made without one cannot be cancelled.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;

namespace Renvenor.Entrapass.Web.Business.Services
{
    public class TenantService
    {
        private readonly ISmartServiceContext context;

        public TenantService(ISmartServiceContext context)
        {
            this.context = context;
        }

        public Task<IEnumerable<TenantGroupFieldModel>> GetGroupListAsync(TenantGroupFieldType extraFields = TenantGroupFieldType.All, CancellationToken cancellationToken = default)
        {
            // The second argument is always null here, so this wrapper gives callers no way to
            // pass it.
            return this.context.Tenant.GetGroupListAsync(extraFields, null, cancellationToken);
        }

        public Task<IEnumerable<TenantFieldModel>> GetListAsync(TenantFieldType extraFields, TenantOptions options, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.GetListAsync(extraFields, options, cancellationToken);
        }

        public Task<TenantGroupModel> GetGroupAsync(int tenantGroupId, bool withTenantInformation = true, CancellationToken cancellationToken = default)
        {
            // By default the group comes back with its tenant information included.
            return this.context.Tenant.GetGroupAsync(tenantGroupId, withTenantInformation, cancellationToken);
        }
        public Task<TenantModel> GetAsync(int tenantId, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.GetAsync(tenantId, cancellationToken);
        }
        public Task<bool> AddAsync(TenantModel tenant, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.AddAsync(tenant, cancellationToken);
        }
        public Task<bool> UpdateAsync(TenantModel tenant, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.UpdateAsync(tenant, cancellationToken);
        }
        public Task<bool> DeleteAsync(int id, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.DeleteAsync(id, cancellationToken);
        }

        public Task<bool> AddGroupAsync(TenantGroupModel tenantGroup, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.AddGroupAsync(tenantGroup, cancellationToken);
        }

        public Task<bool> UpdateGroupAsync(TenantGroupModel tenantGroup, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.UpdateGroupAsync(tenantGroup, cancellationToken);
        }

        /// <summary>
        /// An overload without a token that sends a default token, so the update cannot be
        /// cancelled.
        /// </summary>
        public Task<bool> UpdateAsync(TenantModel tenant)
            => this.context.Tenant.UpdateAsync(tenant, default(CancellationToken));

        /// <summary>
        /// The id is passed as the group id for the delete call.
        /// </summary>
        public Task<bool> DeleteGroupAsync(int tenantId, CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.DeleteGroupAsync(tenantId, cancellationToken);
        }

        public Task<IEnumerable<KtesWiegandModel>> GetKtesWiegandListAsync(CancellationToken cancellationToken = default)
        {
            return this.context.Tenant.GetKtesWiegandListAsync(cancellationToken);
        }
    }
}
