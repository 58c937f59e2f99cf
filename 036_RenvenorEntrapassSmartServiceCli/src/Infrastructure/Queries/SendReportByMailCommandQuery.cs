using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Sends the report to email address in a specific format.
    /// </summary>
    public class SendReportByMailCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// Every value is kept as a string and sent as given, with no date, time or email check
        /// here.
        /// </summary>
        private readonly string reportID;
        private readonly string startDate;
        private readonly string startTime;
        private readonly string endDate;
        private readonly string endTime;
        private readonly string email;
        private readonly string reportFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendReportByMailCommandQuery" /> class.
        /// </summary>
        /// <param name="reportID">The report identifier.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="endTime">The end time.</param>
        /// <param name="email">The email.</param>
        /// <param name="reportFormat">The report format.</param>
        public SendReportByMailCommandQuery(string reportID, string startDate, string startTime, string endDate, string endTime, string email, string reportFormat)
        {
            this.reportID = reportID;
            this.startDate = startDate;
            this.startTime = startTime;
            this.endDate = endDate;
            this.endTime = endTime;
            this.email = email;
            this.reportFormat = reportFormat;
        }

        /// <summary>
        /// Executes the command query against a system, using the specified session key.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Sends a GET to SendReportByEmail, selecting the report by reportID rather than by
            // event filters. The reply is read into an IntResult.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SendReportByEmail")
                .SessionKey(sessionKey)
                .UrlParameter("reportID", this.reportID)
                .UrlParameter("startDate", this.startDate)
                .UrlParameter("startTime", this.startTime)
                .UrlParameter("endDate", this.endDate)
                .UrlParameter("endTime", this.endTime)
                .UrlParameter("email", this.email)
                .UrlParameter("reportFormat", this.reportFormat)
                .Get()
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
