/*
 * Declares add, get, update and delete for tenant groups and tenants, each addressed by a string
 * id or sent as a DTO, plus the GetListOfKtesWiegands read.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface ITenantService
    {
        /// <summary>
        /// bypassTenantList is typed as a string, not a bool.
        /// </summary>
        IAsyncData<IRestResponse> GetTenantGroup(Guid sdKey, string tenantGroupId, string bypassTenantList);

        IAsyncData<IRestResponse> AddTenantGroup(Guid sdKey, TenantGroupDTO dto);

        IAsyncData<IRestResponse> UpdateTenantGroup(Guid sdKey, TenantGroupDTO dto);

        IAsyncData<IRestResponse> DeleteTenantGroup(Guid sdKey, string tenantGroupId);

        IAsyncData<IRestResponse> GetTenants(Guid sdKey, string tenantsId);

        IAsyncData<IRestResponse> AddTenants(Guid sdKey, TenantDTO dto);

        IAsyncData<IRestResponse> UpdateTenants(Guid sdKey, TenantDTO dto);

        IAsyncData<IRestResponse> DeleteTenants(Guid sdKey, string tenantsId);

        IAsyncData<IRestResponse> GetListOfKtesWiegands(Guid sdKey);
    }
}
