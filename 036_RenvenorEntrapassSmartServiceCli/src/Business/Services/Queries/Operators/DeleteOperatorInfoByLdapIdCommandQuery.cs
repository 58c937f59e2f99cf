/*
 * Deletes an operator chosen by directory identity rather than by operator number. The request
 * targets OperatorInfos with an argument-less Id step and carries three URL parameters: the
 * session key, the active-directory number and the LDAP GUID. It is sent as a DELETE, and the
 * reply is read as a ServiceCommandResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators
{
	public class DeleteOperatorInfoByLdapIdCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly Guid ldapId;
		private readonly int activeDirectoryId;

		public DeleteOperatorInfoByLdapIdCommandQuery(ISystemBase system, Guid ldapId, int activeDirectoryId)
		{
			this.system = system;
			this.ldapId = ldapId;
			this.activeDirectoryId = activeDirectoryId;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// Both lookup keys travel as URL parameters next to sdkey rather than in the path, so
			// Id() gets no value.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("OperatorInfos")
			                   .Id()
			                   .UrlParameter("sdkey", sessionKey)
			                   .UrlParameter("activeDirectoryID", activeDirectoryId)
			                   .UrlParameter("LDAPUniqueID", ldapId)
			                   .Delete()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
