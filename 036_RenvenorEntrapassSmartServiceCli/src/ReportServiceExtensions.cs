namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Collections.Generic;
    using System.Linq;
    using Business.Models.Reports;
    using Business.Services;

    /// <summary>
    /// Blocking wrappers over IReportService.
    /// </summary>
    public static class ReportServiceExtensions
    {
        /// <summary>
        /// Sends a request to EntraPass for a list of all reports.
        /// </summary>
        /// <param name="service"> Report service</param>
        /// <returns> list of reports</returns>
        public static IEnumerable<ReportModel> GetList(this IReportService service)
        {
            // Blocks until the full report list has arrived.
            return AsyncHelper.RunSync(() => service.GetListAsync());
        }


        /// <summary>
        /// Sends a request to EntraPass to get the state of a report
        /// </summary>
        /// <param name="service"> Report service</param>
        /// <param name="reportTag"> Report Tag </param>
        /// <returns> the state of the report
        /// 0... Can't pick the report or Report already done
        /// 1... Ready to start - Report waiting to be generated
        /// 2... Report in progress
        /// 3... Ready to flush - Report complete, ready to be deleted with Flush Report command
        /// 4... Flushed - Report deleted and released from client </returns>
        public static ReportStateModel GetReportState(this IReportService service, string reportTag)
        {
            // The state is passed on exactly as the server returns it; this method does not check
            // it.
            return AsyncHelper.RunSync(() => service.GetReportStateAsync(reportTag));
        }

        /// <summary>
        /// sends a request to EntraPass to Send Quick Report By Mail
        /// </summary>
        /// <param name="service"> Report service</param>
        /// <param name="model"> Model containing parameters for the request  </param>
        /// <returns> EntraPass error code
        /// 10128 is the Messaging application is not running
        /// 10134 is the Report Name doesn't exist
        /// 10135 is if the report type is not valid
        /// 10136  is if too many active report
        /// 10137 is if report seq number doesn't exist
        /// 10138 is the name of existing report requested
        /// -1 successful
        /// </returns>
        public static int SendQuickReportByMail(this IReportService service, ReportOptions model)
        {
            // The integer code is returned as is; -1 means success, and callers must check it
            // because no exception is thrown for error codes.
            return AsyncHelper.RunSync(() => service.SendQuickReportByMailAsync(model));
        }
        /// <summary>
        /// Despite the Async suffix this method blocks and returns the code directly.
        /// </summary>
        public static int SendReportByMailAsync(this IReportService service, ReportOptions model)
        {
            return AsyncHelper.RunSync(() => service.SendReportByMailAsync(model));
        }
        /// <summary>
        /// Blocking; the integer result is passed on unchanged.
        /// </summary>
        public static int GetQuickReportMessage(this IReportService service, ReportOptions model)
        {
            return AsyncHelper.RunSync(() => service.GetQuickReportMessageAsync(model));
        }
        /// <summary>
        /// Blocks despite its Async suffix.
        /// </summary>
        public static int GetReportMessageAsync(this IReportService service, ReportOptions model)
        {
            return AsyncHelper.RunSync(() => service.GetReportMessageAsync(model));
        }
        /// <summary>
        /// Blocking update; the integer result is passed on unchanged.
        /// </summary>
        public static int UpdateQuickReportMessage(this IReportService service, ReportOptions model)
        {
            return AsyncHelper.RunSync(() => service.UpdateQuickReportMessageAsync(model));
        }
        /// <summary>
        /// Both strings are forwarded unchanged; the result is a bool, not an error code.
        /// </summary>
        public static bool CancelReport(this IReportService service, string reportTag, string reportFlush)
        {
            return AsyncHelper.RunSync(() => service.CancelReportAsync(reportTag, reportFlush));
        }
    }
}
