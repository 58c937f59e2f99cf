/*
 * Reads and changes tenants and tenant groups on the SmartService. Each method builds a command
 * query, runs it through CommandHandler and maps the answer into models, or maps a model into a
 * DTO before an add or update. Adds write the id the server hands back into the model they were
 * given. Updates address the record by its id as a culture-invariant string. Deletes return the
 * handler's result unchanged, and no state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Tenant groups and their tenants (listed under their group), and the Wiegand formats of the
    /// KTES units.
    /// </summary>
    public class TenantService : ServiceBase, ITenantService
    {
        public TenantService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// The KTES Wiegand list takes no parameters, and its answer is mapped straight into
        /// models.
        /// </summary>
        public async Task<IEnumerable<KtesWiegandModel>> GetKtesWiegandListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<KtesWiegandModel>>(await CommandHandler.ExecuteGetAsync(new GetKTESWiegandListCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Tenant groups come from the generic list query, with the requested extra fields sent as
        /// strings.
        /// </summary>
        public async Task<IEnumerable<TenantGroupFieldModel>> GetGroupListAsync(TenantGroupFieldType extraFields = TenantGroupFieldType.Standard, TenantGroupOptions options = null, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<TenantGroupFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.TenantGroup) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The tenants of the options' group (all without a group), only those of the given ids
        /// when there are some.
        /// </summary>
        public async Task<IEnumerable<TenantFieldModel>> GetListAsync(TenantFieldType extraFields = TenantFieldType.Standard, TenantOptions options = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null options object or a missing group id gives owner 0. The extra fields travel
            // as strings in the owner list options.
            var listOptions = new ListOwnerOptions(ComponentType.TenantGroup, options?.GroupId ?? 0) { ExtraFields = extraFields.ToStringArray() };
            if (options?.TenantIds != null && options.TenantIds.Any())
            {
                // The ids become one filter joined by [OR], so ids 4 and 9 give
                // "PKDATA=4[OR]PKDATA=9". A null or empty id list sets no filter at all.
                listOptions.ListFilter = string.Join("[OR]", options.TenantIds.Select(id => "PKDATA=" + id.ToStringInvariant()));
            }

            // The owner-list query carries both the owner and any filter, and the rows it returns
            // are mapped into tenant field models.
            return Map<IEnumerable<TenantFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(listOptions), cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// Without tenant information the server leaves the group's tenant list out.
        /// </summary>
        public async Task<TenantGroupModel> GetGroupAsync(int tenantGroupId, bool withTenantInformation = true, CancellationToken cancellationToken = default(CancellationToken))
            => Map<TenantGroupModel>(await CommandHandler.ExecuteGetAsync(new GetTenantGroupCommandQuery(tenantGroupId, (!withTenantInformation).ToOneZero()), cancellationToken).ConfigureAwait(false));

        public async Task<TenantModel> GetAsync(int tenantId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<TenantModel>(await CommandHandler.ExecuteGetAsync(new GetTenantCommandQuery(tenantId), cancellationToken).ConfigureAwait(false));

        public async Task<bool> AddAsync(TenantModel tenant, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The model is mapped to a DTO for the add, and the id the handler returns overwrites
            // the model's Id, so the caller's object now names the new tenant. True is returned
            // once the add has completed.
            tenant.Id = await CommandHandler.ExecuteAddAsync(new AddTenantCommandQuery(Map<TenantDto>(tenant)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> AddGroupAsync(TenantGroupModel tenantGroup, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same pattern for a group: the new id is written back into the caller's group model
            // before true is returned.
            tenantGroup.Id = await CommandHandler.ExecuteAddAsync(new AddTenantGroupCommandQuery(Map<TenantGroupDto>(tenantGroup)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> UpdateGroupAsync(TenantGroupModel tenantGroup, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateTenantGroupCommandQuery(tenantGroup.Id.ToStringInvariant(), Map<TenantGroupDto>(tenantGroup)), cancellationToken).ConfigureAwait(false);

        public async Task<bool> UpdateAsync(TenantModel tenant, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateTenantCommandQuery(tenant.Id.ToStringInvariant(), Map<TenantDto>(tenant)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The handler's task is returned directly without awaiting, so no async state machine is
        /// built.
        /// </summary>
        public Task<bool> DeleteGroupAsync(int tenantGroupId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteTenantGroupCommandQuery(tenantGroupId), cancellationToken);

        public Task<bool> DeleteAsync(int tenantId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteTenantCommandQuery(tenantId), cancellationToken);
    }
}
