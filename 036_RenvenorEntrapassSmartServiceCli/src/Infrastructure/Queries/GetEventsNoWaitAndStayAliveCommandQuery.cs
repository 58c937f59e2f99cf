/*
 * Query with no parameters that calls EventsNoWaitAndStayAlive with only the session key and reads
 * the event rows into ArrayOfSmartLinkDataRowDto.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class GetEventsNoWaitAndStayAliveCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <inheritdoc/>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Only the endpoint name sets this query apart from GetEventsAndStayAliveCommandQuery.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("EventsNoWaitAndStayAlive")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
