/*
 * Query with no parameters that calls the Events endpoint with only the session key and reads the
 * event rows into ArrayOfSmartLinkDataRowDto.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class GetEventsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <inheritdoc/>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Only the endpoint name sets this query apart from the two stay-alive variants.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Events")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
