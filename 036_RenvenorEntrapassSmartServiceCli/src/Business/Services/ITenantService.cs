/*
 * Declares the asynchronous contract for reading and changing tenants and tenant groups. Methods
 * fall into three kinds: list queries choose a field set and take an optional options object,
 * single reads take an integer id, and add, update and delete calls each complete with a bool.
 * Every method takes a cancellation token that defaults to none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface ITenantService
    {
        /// <summary>
        /// This list takes no filter or field selection, only the cancellation token.
        /// </summary>
        Task<IEnumerable<KtesWiegandModel>> GetKtesWiegandListAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The field set defaults to Standard and options defaults to null, so an implementation
        /// has to accept a null options object.
        /// </summary>
        Task<IEnumerable<TenantGroupFieldModel>> GetGroupListAsync(
            TenantGroupFieldType extraFields = TenantGroupFieldType.Standard,
            TenantGroupOptions options = null,
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the same pattern as the group list: Standard fields and null options unless the
        /// caller passes them.
        /// </summary>
        Task<IEnumerable<TenantFieldModel>> GetListAsync(
            TenantFieldType extraFields = TenantFieldType.Standard, 
            TenantOptions options = null, 
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// withTenantInformation defaults to true, so a caller that wants only the group itself
        /// must pass false explicitly.
        /// </summary>
        Task<TenantGroupModel> GetGroupAsync(
            int tenantGroupId, 
            bool withTenantInformation = true, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<TenantModel> GetAsync(
            int tenantId, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddAsync(
            TenantModel tenant, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddGroupAsync(
            TenantGroupModel tenantGroup,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateGroupAsync(
            TenantGroupModel tenantGroup,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(
            TenantModel tenant, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteGroupAsync(
            int tenantGroupId, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(
            int tenantId, 
            CancellationToken cancellationToken = default(CancellationToken));
    }
}
