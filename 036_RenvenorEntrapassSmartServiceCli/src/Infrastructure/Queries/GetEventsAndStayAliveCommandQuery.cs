/*
 * Query with no parameters that calls EventsAndStayAlive with only the session key and reads the
 * event rows into ArrayOfSmartLinkDataRowDto.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class GetEventsAndStayAliveCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <inheritdoc/>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // It shares its result type with GetEventsCommandQuery and
            // GetEventsNoWaitAndStayAliveCommandQuery.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("EventsAndStayAlive")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
