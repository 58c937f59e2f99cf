/*
 * Records last sync times by sending the held LDAPSyncItemsDto as XML in a PUT to the
 * LDAPLastSyncs endpoint, with the session key, and reading the reply as a
 * ServiceCommandResultDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class UpdateLDAPLastSyncCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// One request carries every item in the list, so several directories are updated in a
        /// single call.
        /// </summary>
        private readonly LDAPSyncItemsDto lDAPSyncItems;

        public UpdateLDAPLastSyncCommandQuery(LDAPSyncItemsDto lDAPSyncItems)
        {
            this.lDAPSyncItems = lDAPSyncItems;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("LDAPLastSyncs")
                .SessionKey(sessionKey)
                .PutXml(this.lDAPSyncItems)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
