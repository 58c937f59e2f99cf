/*
 * Sends a TenantDto as an XML PUT to the Tenants endpoint for one id and returns the service's
 * command result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateTenantCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        /// <summary>
        /// The TenantDto reference is stored, not copied, so edits made to it before ExecuteAsync
        /// runs are what PutXml receives. Its null fields are the ones its ShouldSerialize methods
        /// leave out.
        /// </summary>
        private readonly TenantDto tenant;

        #endregion

        #region Construction

        public UpdateTenantCommandQuery(string id, TenantDto tenant)
        {
            this.id = id;
            this.tenant = tenant;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// The request is built as endpoint, id, session key, then body. Exceptions raised while
        /// building throw directly, because the method is not async.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Tenants")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(tenant)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
