/*
 * Reports a printed badge by sending a GET to NewBadgePrinted with the session key and a cardID
 * URL parameter, then reading a bare integer reply into IntResult.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class NewBadgePrintedCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// Fixed at construction, so one instance always reports the same card.
        /// </summary>
        private readonly string cardID;

        public NewBadgePrintedCommandQuery(string cardID)
        {
            this.cardID = cardID;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("NewBadgePrinted")
                .SessionKey(sessionKey)
                .UrlParameter("cardID", this.cardID)
                .Get()
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
