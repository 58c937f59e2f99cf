using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage report related calls made to the SmartService.
    /// </summary>
    public interface IReportService
    {
        /// <summary>
        /// Retrieves a list of reports from the server
        /// </summary>
        Task<IEnumerable<ReportModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Performs a quick report email action
        /// </summary>
        Task<int> SendQuickReportByMailAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Performs an email report action
        /// </summary>
        Task<int> SendReportByMailAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get the message for a quick report action
        /// </summary>
        Task<int> GetQuickReportMessageAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get the message for a report action
        /// </summary>
        Task<int> GetReportMessageAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get the message for a quick report update action
        /// </summary>
        Task<int> UpdateQuickReportMessageAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Send a report cancel action message
        /// </summary>
        Task<bool> CancelReportAsync(string reportTag, string reportFlush, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a card report grouped by a given set of access level IDs
        /// </summary>
        Task<IEnumerable<CardByAccessLevelModel>> GetCardByAccessLevelAsync(IEnumerable<int> accessLevelIDs, CancellationToken cancellationToken = default(CancellationToken));
        
        /// <summary>
        /// Get a card report grouped by a given set of card type IDs
        /// </summary>
        Task<IEnumerable<CardByCardTypeModel>> GetCardByCardTypeAsync(IEnumerable<int> cardTypeIDs, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a card report grouped by a given set of door IDs
        /// </summary>
        Task<IEnumerable<CardByDoorModel>> GetCardByDoorAsync(IEnumerable<int> doorIDs, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a door report grouped by a given set of card type IDs
        /// </summary>
        Task<IEnumerable<DoorByCardTypeModel>> GetDoorsByCardTypeAsync(IEnumerable<int> cardTypeIDs, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a door report grouped by a given set of access level IDs
        /// </summary>
        Task<IEnumerable<DoorByAccessLevelModel>> GetDoorsByAccessLevelAsync(IEnumerable<int> accessLevelIDs, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// State of the report, returned by server.
        /// </summary>
        Task<ReportStateModel> GetReportStateAsync(string reportTag, CancellationToken cancellationToken = default(CancellationToken));
    }
}
