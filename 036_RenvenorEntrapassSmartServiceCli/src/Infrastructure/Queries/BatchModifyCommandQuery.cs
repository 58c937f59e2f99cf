/*
 * Changes many cards in one request: fifteen filter and setting values, all held as strings,
 * become URL parameters of a PUT to CardsBatchModify, sent with the caller's session key. The
 * query implements the non-generic ICommandQuery, so its task carries no result value.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class BatchModifyCommandQuery : ICommandQuery
    {
        /// <summary>
        /// Every value is kept as a string exactly as given and is not parsed or checked here; the
        /// service sees the text unchanged.
        /// </summary>
        private readonly string cardType;
        private readonly string cardFilter;
        private readonly string cardState;
        private readonly string supervisorLevel;
        private readonly string usingCardCount;
        private readonly string cardCountValue;
        private readonly string trace;
        private readonly string startDate;
        private readonly string usingEndDate;
        private readonly string endDate;
        private readonly string deleteOnExpired;
        private readonly string waitForKeypad;
        private readonly string cardAccessGroupAction;
        private readonly string cardAccessGroup;
        private readonly string badging;

        /// <summary>
        /// Only stores the arguments; nothing is sent until ExecuteAsync runs, so one instance can
        /// be executed more than once.
        /// </summary>
        public BatchModifyCommandQuery(
            string cardType,
            string cardFilter,
            string cardState,
            string supervisorLevel,
            string usingCardCount,
            string cardCountValue,
            string trace,
            string startDate,
            string usingEndDate,
            string endDate,
            string deleteOnExpired,
            string waitForKeypad,
            string cardAccessGroupAction,
            string cardAccessGroup,
            string badging)
        {
            this.cardType = cardType;
            this.cardFilter = cardFilter;
            this.cardState = cardState;
            this.supervisorLevel = supervisorLevel;
            this.usingCardCount = usingCardCount;
            this.cardCountValue = cardCountValue;
            this.trace = trace;
            this.startDate = startDate;
            this.usingEndDate = usingEndDate;
            this.endDate = endDate;
            this.deleteOnExpired = deleteOnExpired;
            this.waitForKeypad = waitForKeypad;
            this.cardAccessGroupAction = cardAccessGroupAction;
            this.cardAccessGroup = cardAccessGroup;
            this.badging = badging;
        }

        /// <summary>
        /// Parameters are added in the order the constructor lists them. cardType is also passed to
        /// PutXml, so it travels as the XML body as well as in the query string. SendAsync without
        /// a type argument returns a plain Task.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("CardsBatchModify")
                .SessionKey(sessionKey)
                .UrlParameter("cardType", this.cardType)
                .UrlParameter("cardFilter", this.cardFilter)
                .UrlParameter("cardState", this.cardState)
                .UrlParameter("supervisorLevel", this.supervisorLevel)
                .UrlParameter("usingCardCount", this.usingCardCount)
                .UrlParameter("cardCountValue", this.cardCountValue)
                .UrlParameter("trace", this.trace)
                .UrlParameter("startDate", this.startDate)
                .UrlParameter("usingEndDate", this.usingEndDate)
                .UrlParameter("endDate", this.endDate)
                .UrlParameter("deleteOnExpired", this.deleteOnExpired)
                .UrlParameter("waitForKeypad", this.waitForKeypad)
                .UrlParameter("cardAccessGroupAction", this.cardAccessGroupAction)
                .UrlParameter("cardAccessGroup", this.cardAccessGroup)
                .UrlParameter("badging", this.badging)
                .PutXml(this.cardType)
                .ToQuery()
                .SendAsync(cancellationToken);
        }
    }
}
