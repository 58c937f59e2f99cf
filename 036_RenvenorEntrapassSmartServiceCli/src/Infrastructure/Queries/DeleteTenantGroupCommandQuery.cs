/*
 * Deletes one tenant group in the same way the tenant delete works, but aims at the TenantGroups
 * endpoint: the stored id and session key form a DELETE request on the system's base URI, and the
 * reply is typed as ServiceCommandResultDto.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class DeleteTenantGroupCommandQuery : ICommandQuery<ServiceCommandResultDto>
	{
		/// <summary>
		/// Set once in the constructor, so every call to ExecuteAsync on this instance targets the
		/// same group.
		/// </summary>
		private readonly int id;

		public DeleteTenantGroupCommandQuery(int id)
		{
			this.id = id;
		}

		public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return
			    QueryBuilder.Create(system.Uri)
					    .Endpoint("TenantGroups")
						.Id(id)
					    .SessionKey(sessionKey)
					    .Delete()
					    .ToQuery()
					    .SendAsync<ServiceCommandResultDto>(cancellationToken);
		}
	}
}
