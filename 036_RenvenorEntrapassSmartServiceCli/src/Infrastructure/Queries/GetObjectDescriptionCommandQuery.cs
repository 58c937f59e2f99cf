/*
 * Fetches one object description. The string id goes through Id() right after the
 * "ObjectDescriptions" endpoint, the session key is added, and the SendAsync task is returned
 * typed as ObjectDescriptionDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetObjectDescriptionCommandQuery : ICommandQuery<ObjectDescriptionDto>
    {
        /// <summary>
        /// Held as a string, unlike the integer ids of other queries, so it reaches Id() without
        /// conversion.
        /// </summary>
        private readonly string id;

        public GetObjectDescriptionCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ObjectDescriptionDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ObjectDescriptions")
                                           .Id(id)
                                           .SessionKey(sessionKey)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ObjectDescriptionDto>(cancellationToken);
        }
    }
}
