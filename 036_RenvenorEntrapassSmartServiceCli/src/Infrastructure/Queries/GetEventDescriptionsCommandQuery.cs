/*
 * Query that fetches event descriptions from the EventDescriptions endpoint for one object
 * reference and returns them as an EventDescriptionsDto.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class GetEventDescriptionsCommandQuery : ICommandQuery<EventDescriptionsDto>
    {
        private readonly string ObjectReference;
        /// <summary>
        /// PrimaryOnly is kept as a string, not a bool, so the caller supplies the exact text sent.
        /// </summary>
        private readonly string PrimaryOnly;

        public GetEventDescriptionsCommandQuery(string ObjectReference, string PrimaryOnly)
        {
            this.ObjectReference = ObjectReference;
            this.PrimaryOnly = PrimaryOnly;
        }
        /// <inheritdoc/>
        public Task<EventDescriptionsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Both fields are copied to the URL unchanged, in this order, then sent as a GET.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("EventDescriptions")
                .SessionKey(sessionKey)
                .UrlParameter("ObjectReference", this.ObjectReference)
                .UrlParameter("PrimaryOnly", this.PrimaryOnly)
                .Get()
                .ToQuery()
                .SendAsync<EventDescriptionsDto>(cancellationToken);
        }
    }
}
