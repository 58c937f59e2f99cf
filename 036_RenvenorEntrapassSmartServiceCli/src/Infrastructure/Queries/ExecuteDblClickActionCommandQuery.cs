/*
 * Command that calls the ExecuteDblClickAction endpoint for one graphic and component and reads
 * the reply back as an IntResult.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class ExecuteDblClickActionCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string GraphicId;

        private readonly string ComponentId;

        private readonly string temporaryOperationTime;

        /// <summary>
        /// All three values are stored as given, with no null or format checks.
        /// </summary>
        public ExecuteDblClickActionCommandQuery(string GraphicId, string ComponentId, string temporaryOperationTime)
        {
            this.GraphicId = GraphicId;
            this.ComponentId = ComponentId;
            this.temporaryOperationTime = temporaryOperationTime;
        }
        /// <inheritdoc/>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The three fields go on the URL in this order, then the request goes through PutXml,
            // given temporaryOperationTime, instead of Get as the read-only queries do.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ExecuteDblClickAction")
                .SessionKey(sessionKey)
                .UrlParameter("GraphicId", GraphicId)
                .UrlParameter("ComponentId", ComponentId)
                .UrlParameter("temporaryOperationTime", temporaryOperationTime)
                .PutXml(temporaryOperationTime)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
