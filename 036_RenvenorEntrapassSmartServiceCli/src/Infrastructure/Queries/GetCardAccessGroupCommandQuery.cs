/*
 * Reads one card access group by id from the CardAccessGroups endpoint and returns it as a single
 * CardAccessGroupDto. The list queries for the same endpoint omit the id and get rows back
 * instead.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardAccessGroupCommandQuery : ICommandQuery<CardAccessGroupDto>
    {
        /// <summary>
        /// The id is set once by the constructor and sent unchanged on every ExecuteAsync call.
        /// </summary>
        private readonly int id;

        public GetCardAccessGroupCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<CardAccessGroupDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("CardAccessGroups")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<CardAccessGroupDto>(cancellationToken);
        }
    }
}
