using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Sends the report to email address in a specific format.
    /// </summary>
    public class SendQuickReportByMailWithPUTCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// Uses the same fields as SendQuickReportByMailCommandQuery, but this request goes out as
        /// a PUT.
        /// </summary>
        private readonly string EventSelection;
        private readonly string EventType;
        private readonly string startDate;
        private readonly string startTime;
        private readonly string endDate;
        private readonly string endTime;
        private readonly string email;
        private readonly string reportFormat;
        private readonly string cardFilter;
        private readonly string cardFilterLowerBound;
        private readonly string cardFilterUpperBound;
        private readonly string filterIDs;

		/// <summary>
		/// Initializes a new instance of the <see cref="SendQuickReportByMailWithPUTCommandQuery" /> class.
		/// </summary>
		/// <param name="EventSelection">The event selection.</param>
		/// <param name="EventType">The message filter selection.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="startTime">The start time.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="endTime">The end time.</param>
		/// <param name="email">The email.</param>
		/// <param name="reportFormat">The report format.</param>
		/// <param name="cardFilter">The card filter.</param>
		/// <param name="cardFilterLowerBound">The card filter lower bound.</param>
		/// <param name="cardFilterUpperBound">The card filter upper bound.</param>
		public SendQuickReportByMailWithPUTCommandQuery(string EventSelection, string EventType, string startDate, string startTime, string endDate, string endTime, string email, string reportFormat, string cardFilter, string cardFilterLowerBound, string cardFilterUpperBound, string filterIDs)
		{
			// Copies each argument into its field in the order of the constructor's parameters.
			this.EventSelection = EventSelection;
			this.EventType = EventType;
			this.startDate = startDate;
            this.startTime = startTime;
            this.endDate = endDate;
            this.endTime = endTime;
            this.email = email;
            this.reportFormat = reportFormat;
			this.cardFilter = cardFilter;
			this.cardFilterLowerBound = cardFilterLowerBound;
			this.cardFilterUpperBound = cardFilterUpperBound;
			this.filterIDs = filterIDs;
		}

		/// <summary>
		/// Executes the command query against a system, using the specified session key.
		/// </summary>
		/// <param name="system">The system.</param>
		/// <param name="sessionKey">The session key.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Sends a PUT with no body to the same SendQuickReportByEmail endpoint, listing every
            // value as URL parameters.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SendQuickReportByEmail")
                .SessionKey(sessionKey)
				.UrlParameter("EventSelection", this.EventSelection)
				.UrlParameter("EventType", this.EventType)
				.UrlParameter("startDate", this.startDate)
                .UrlParameter("startTime", this.startTime)
                .UrlParameter("endDate", this.endDate)
                .UrlParameter("endTime", this.endTime)
                .UrlParameter("email", this.email)
                .UrlParameter("reportFormat", this.reportFormat)
				.UrlParameter("cardFilter", this.cardFilter)
				.UrlParameter("cardFilterLowerBound", this.cardFilterLowerBound)
				.UrlParameter("cardFilterUpperBound", this.cardFilterUpperBound)
				.UrlParameter("filterIDs", this.filterIDs)
				.Put()
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
