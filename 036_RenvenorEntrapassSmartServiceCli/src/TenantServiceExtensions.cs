/*
 * Supplies blocking versions of ITenantService's async calls for tenants, tenant groups and the
 * Wiegand list, each handing a lambda to AsyncHelper.RunSync and returning its result unchanged.
 * List queries default to Standard extra fields and null options. Add, Update and Delete for
 * tenants and groups return the bool the async call produces without interpreting it.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Collections.Generic;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
    using Renvenor.Entrapass.SmartService.Client.Business.Services;

    public static class TenantServiceExtensions
    {
        public static IEnumerable<KtesWiegandModel> GetKtesWiegandList(this ITenantService service)
        {
            return AsyncHelper.RunSync(() => service.GetKtesWiegandListAsync());
        }

        /// <summary>
        /// Omitting options forwards null rather than a constructed TenantGroupOptions instance.
        /// </summary>
        public static IEnumerable<TenantGroupFieldModel> GetGroupList(
            this ITenantService service,
            TenantGroupFieldType extraFields = TenantGroupFieldType.Standard,
            TenantGroupOptions options = null)
        {
            return AsyncHelper.RunSync(() => service.GetGroupListAsync(extraFields, options));
        }

        /// <summary>
        /// This follows the same pattern as GetGroupList: extraFields defaults to Standard, and a
        /// missing TenantOptions is forwarded as null.
        /// </summary>
        public static IEnumerable<TenantFieldModel> GetList(
            this ITenantService service,
            TenantFieldType extraFields = TenantFieldType.Standard,
            TenantOptions options = null)
        {
            return AsyncHelper.RunSync(() => service.GetListAsync(extraFields, options));
        }

        /// <summary>
        /// withTenantInformation defaults to true, so GetGroup(id) forwards true to GetGroupAsync
        /// unless the caller passes false.
        /// </summary>
        public static TenantGroupModel GetGroup(this ITenantService service, int tenantGroupId, bool withTenantInformation = true)
        {
            return AsyncHelper.RunSync(() => service.GetGroupAsync(tenantGroupId, withTenantInformation));
        }

        public static TenantModel Get(this ITenantService service, int tenantId)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(tenantId));
        }

        /// <summary>
        /// The bool comes straight from AddGroupAsync, and an exception from the async call is not
        /// caught here.
        /// </summary>
        public static bool AddGroup(this ITenantService service, TenantGroupModel tenantGroup)
        {
            return AsyncHelper.RunSync(() => service.AddGroupAsync(tenantGroup));
        }

        public static bool Add(this ITenantService service, TenantModel tenant)
        {
            return AsyncHelper.RunSync(() => service.AddAsync(tenant));
        }

        public static bool UpdateGroup(this ITenantService service, TenantGroupModel tenantGroup)
        {
            return AsyncHelper.RunSync(() => service.UpdateGroupAsync(tenantGroup));
        }

        public static bool Update(this ITenantService service, TenantModel tenant)
        {
            return AsyncHelper.RunSync(() => service.UpdateAsync(tenant));
        }

        public static bool DeleteGroup(this ITenantService service, int tenantGroupId)
        {
            return AsyncHelper.RunSync(() => service.DeleteGroupAsync(tenantGroupId));
        }

        public static bool Delete(this ITenantService service, int tenantId)
        {
            return AsyncHelper.RunSync(() => service.DeleteAsync(tenantId));
        }
    }
}
