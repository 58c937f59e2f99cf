/*
 * Deletes an operator info record chosen by its LDAP unique id and Active Directory id instead of
 * by a numeric id. ExecuteAsync sends a DELETE to OperatorInfos that carries the session key and
 * both ids as URL parameters, and it returns the service's command result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteOperatorInfoByLdapIdCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly Guid ldapId;
		private readonly int activeDirectoryId;

        public DeleteOperatorInfoByLdapIdCommandQuery(Guid ldapId, int activeDirectoryId)
        {
            this.ldapId = ldapId;
			this.activeDirectoryId = activeDirectoryId;
        }

        /// <summary>
        /// Compare the result with ServiceCommandResultDto.OK, or use its bool conversion, to check
        /// whether the reply text is OK.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorInfos")
                .Id()
                .SessionKey(sessionKey)
				.UrlParameter("activeDirectoryID", activeDirectoryId)
				.UrlParameter("LDAPUniqueID", ldapId)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
