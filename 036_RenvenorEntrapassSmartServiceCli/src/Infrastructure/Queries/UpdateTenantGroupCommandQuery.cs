/*
 * Sends a TenantGroupDto, including its nested tenant list, as an XML PUT to the TenantGroups
 * endpoint for one id and returns the command result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateTenantGroupCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        /// <summary>
        /// tenantList holds the whole TenantGroupDto, TenantItems included. The reference is stored
        /// rather than copied, so edits made before ExecuteAsync runs are sent.
        /// </summary>
        private readonly TenantGroupDto tenantList;

        #endregion

        #region Construction

        public UpdateTenantGroupCommandQuery(string id, TenantGroupDto tenantList)
        {
            this.id = id;
            this.tenantList = tenantList;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// The method is not async, so a null system throws at system.Uri right away instead of
        /// faulting the returned task.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("TenantGroups")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(tenantList)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
