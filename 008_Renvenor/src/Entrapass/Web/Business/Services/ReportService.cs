/*
 * Forwards report requests from the web layer to the Report member of the service context. It
 * covers the report list and mailing and message requests. It also covers cross-reference queries
 * between cards, doors, access levels and card types, and the state and cancellation of a report
 * identified by its tag. No method adds logic of its own: each awaits the client call and returns
 * its result unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to run reports
    /// </summary>
    public class ReportService
    {
        /// <summary>
        /// Shared client context; every call goes through its Report member.
        /// </summary>
        private readonly ISmartServiceContext context;

        public ReportService(ISmartServiceContext context)
        {
            this.context = context;
        }

        public async Task<IEnumerable<ReportModel>> GetReportListAsync(CancellationToken cancellationToken)
        {
            return await context.Report.GetListAsync(cancellationToken);
        }

        /// <summary>
        /// The quick and full variants take the same ReportOptions and differ only in the client
        /// method they call. Each returns the client's integer as it is.
        /// </summary>
        public async Task<int> SendQuickReportByMailAsync(ReportOptions model, CancellationToken cancellationToken)
        {
            return await context.Report.SendQuickReportByMailAsync(model, cancellationToken);
        }

        public async Task<int> SendReportByMailAsync(ReportOptions model, CancellationToken cancellationToken)
        {
            return await context.Report.SendReportByMailAsync(model, cancellationToken);
        }

        public async Task<int> GetQuickReportMessageAsync(ReportOptions model, CancellationToken cancellationToken)
        {
            return await context.Report.GetQuickReportMessageAsync(model, cancellationToken);
        }

        public async Task<int> GetReportMessageAsync(ReportOptions model, CancellationToken cancellationToken)
        {
            return await context.Report.GetReportMessageAsync(model, cancellationToken);
        }

        public async Task<IEnumerable<CardByAccessLevelModel>> GetCardByAccessLevelAsync(IEnumerable<int> accessLevelIds, CancellationToken cancellationToken)
        {
            return await context.Report.GetCardByAccessLevelAsync(accessLevelIds, cancellationToken);
        }

        /// <summary>
        /// The names differ from the client's here and in GetCardByDoorModelsAsync, which add
        /// Models. A search by name must try both spellings.
        /// </summary>
        public async Task<IEnumerable<CardByCardTypeModel>> GetCardByCardTypeModelsAsync(IEnumerable<int> cardTypeIds, CancellationToken cancellationToken)
        {
            return await context.Report.GetCardByCardTypeAsync(cardTypeIds, cancellationToken);
        }

        public async Task<IEnumerable<CardByDoorModel>> GetCardByDoorModelsAsync(IEnumerable<int> doorIds, CancellationToken cancellationToken)
        {
            return await context.Report.GetCardByDoorAsync(doorIds, cancellationToken);
        }

        /// <summary>
        /// Id lists are passed on as given; an empty list is forwarded rather than answered here.
        /// </summary>
        public async Task<IEnumerable<DoorByAccessLevelModel>> GetDoorsByAccessLevelAsync(IEnumerable<int> accessLevelIds, CancellationToken cancellationToken)
        {
            return await context.Report.GetDoorsByAccessLevelAsync(accessLevelIds, cancellationToken);
        }

        public async Task<IEnumerable<DoorByCardTypeModel>> GetDoorsByCardTypeAsync(IEnumerable<int> cardTypeIds, CancellationToken cancellationToken)
        {
            return await context.Report.GetDoorsByCardTypeAsync(cardTypeIds, cancellationToken);
        }

        /// <summary>
        /// The tag goes to the client unchanged; CancelReportAsync takes a tag too, together with
        /// reportFlush.
        /// </summary>
        public async Task<ReportStateModel> GetReportStateAsync(string reportTag, CancellationToken cancellationToken)
        {
            return await context.Report.GetReportStateAsync(reportTag, cancellationToken);
        }

        public async Task<bool> CancelReportAsync(string reportTag, string reportFlush, CancellationToken cancellationToken)
        {
            return await context.Report.CancelReportAsync(reportTag, reportFlush, cancellationToken);
        }
    }
}
