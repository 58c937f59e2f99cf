/*
 * Fetches message views. It sends a request on the "MessageViews" endpoint carrying only the
 * session key and returns the SendAsync task, typed as ArrayOfSmartLinkDataRowDto, without
 * awaiting it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetMessageViewsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// There are no fields, so instances carry nothing and can be reused.
        /// </summary>
        public GetMessageViewsCommandQuery()
        {
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("MessageViews")
                                           .SessionKey(sessionKey)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
