/*
 * Command that calls the ExecuteDblClickFunction endpoint for one component and a DoubleClick
 * value, reading the reply back as an IntResult.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class ExecuteDblClickFunctionCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string ComponentId;

        private readonly string DoubleClick;

        private readonly string temporaryOperationTime;

        /// <summary>
        /// All three values are stored as given, with no null or format checks.
        /// </summary>
        public ExecuteDblClickFunctionCommandQuery(string ComponentId, string DoubleClick, string temporaryOperationTime)
        {
            this.ComponentId = ComponentId;
            this.DoubleClick = DoubleClick;
            this.temporaryOperationTime = temporaryOperationTime;
        }
        /// <inheritdoc/>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The three fields go on the URL in this order, then the request goes through PutXml,
            // given temporaryOperationTime, instead of Get as the read-only queries do.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ExecuteDblClickFunction")
                .SessionKey(sessionKey)
                .UrlParameter("ComponentId", ComponentId)
                .UrlParameter("DoubleClick", DoubleClick)
                .UrlParameter("temporaryOperationTime", temporaryOperationTime)
                .PutXml(temporaryOperationTime)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
