/*
 * Requests system counts and returns the response as a raw Stream rather than a DTO. It sends a
 * GET on SystemCounts with the session key and an id URL parameter.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSystemCountsCommandQuery : ICommandQuery<System.IO.Stream>
    {
        /// <summary>
        /// The id is a string and goes out as a query parameter named id. It does not go through
        /// the Id() path call used by the numeric-id queries.
        /// </summary>
        private readonly string id;

        public GetSystemCountsCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<System.IO.Stream> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SystemCounts")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Get()
                .ToQuery()
                .SendAsync<System.IO.Stream>(cancellationToken);
        }
    }
}
