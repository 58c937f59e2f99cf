/*
 * Exposes tenant and tenant-group operations by building one query or command object per call,
 * giving it the caller's key and arguments, and running it against the service address from server
 * configuration. No state is kept between calls. Each method returns the IAsyncData from Execute
 * unchanged, so callers observe the outcome through that object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Tenants;
using Renvenor.Entrapass.Client.Services.Queries.Tenants;
using Indeed;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Client.Services.Queries;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Client.Services
{
    public class TenantService : ITenantService
    {
        /// <summary>
        /// Looked up from ServerConfig on each access rather than stored in a field, so every
        /// operation uses whatever the configuration returns at that moment.
        /// </summary>
        private string apiEndpoint
        {
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }

        /// <summary>
        /// Reads use query objects and writes use command objects, and both are driven the same
        /// way: built with their inputs, then handed the endpoint in Execute.
        /// </summary>
        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> GetTenantGroup(Guid sdKey, string tenantGroupId, string bypassTenantList)
        {
            var query = new GetTenantGroupRestQuery(sdKey, tenantGroupId, bypassTenantList);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> AddTenantGroup(Guid sdKey, TenantGroupDTO dto)
        {
            var command = new AddTenantGroupRestCommand(sdKey, dto);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> UpdateTenantGroup(Guid sdKey, TenantGroupDTO dto)
        {
            var command = new UpdateTenantGroupRestCommand(sdKey, dto);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> DeleteTenantGroup(Guid sdKey, string tenantGroupId)
        {
            var command = new DeleteTenantGroupRestCommand(sdKey, tenantGroupId);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// tenantsId is passed through as given, with no parsing or check here, so its format is
        /// decided by the query.
        /// </summary>
        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> GetTenants(Guid sdKey, string tenantsId)
        {
            var query = new GetTenantsRestQuery(sdKey, tenantsId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> AddTenants(Guid sdKey, TenantDTO dto)
        {
            var command = new AddTenantsRestCommand(sdKey, dto);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> UpdateTenants(Guid sdKey, TenantDTO dto)
        {
            var command = new UpdateTenantsRestCommand(sdKey, dto);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> DeleteTenants(Guid sdKey, string tenantsId)
        {
            var command = new DeleteTenantsRestCommand(sdKey, tenantsId);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Unlike the other operations, this one takes no identifier, only the key.
        /// </summary>
        public IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> GetListOfKtesWiegands(Guid sdKey)
        {
            var query = new GetListOfKtesWiegandRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }
    }
}
