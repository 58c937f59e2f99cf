/*
 * Each method flattens a ReportOptions or a list of ids into the plain string arguments of one
 * command query and runs it through CommandHandler. The private formatters split start and end
 * moments into separate date and time strings. Enum lists and id lists become comma-joined
 * integers, and a missing filter list becomes an empty string. Int results are returned as the
 * handler gives them; list and state results pass through Map into models.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Reports and quick reports: run for a period (each asks the server for a report id), sent by
    /// e-mail, followed by their state; and the card/door cross lists.
    /// </summary>
    public class ReportService : ServiceBase, IReportService
    {
        public ReportService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<ReportModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ReportModel>>(await CommandHandler.ExecuteGetAsync(new GetReportsCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The query depends on this argument order: selection, event type, start date, start time,
        /// end date, end time, mail target, format, card filter and its bounds, then the joined
        /// filter ids. A null FilterIds sends an empty string.
        /// </summary>
        public async Task<int> SendQuickReportByMailAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteAsync(new SendQuickReportByMailCommandQuery(Selection(model.EventSelection), ((int)model.EventType).ToStringInvariant(), Date(model.StartDate), Time(model.StartDate), Date(model.EndDate), Time(model.EndDate),
                model.Email, model.ReportFormat, model.CardFilter.ToStringInvariant(), model.CardFilterLowerBound, model.CardFilterUpperBound, string.Join(",", model.FilterIds ?? new List<string>())), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// A saved report is addressed by its Id alone, so no event or card filters are sent.
        /// </summary>
        public async Task<int> SendReportByMailAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteAsync(new SendReportByMailCommandQuery(model.Id.ToStringInvariant(), Date(model.StartDate), Time(model.StartDate), Date(model.EndDate), Time(model.EndDate), model.Email, model.ReportFormat), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Takes the same arguments as the mail variant minus Email and ReportFormat; the number
        /// comes back from the handler unchanged.
        /// </summary>
        public async Task<int> GetQuickReportMessageAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new GetQuickReportMessageCommandQuery(Selection(model.EventSelection), ((int)model.EventType).ToStringInvariant(), Date(model.StartDate), Time(model.StartDate), Date(model.EndDate), Time(model.EndDate),
                model.CardFilter.ToStringInvariant(), model.CardFilterLowerBound, model.CardFilterUpperBound, string.Join(",", model.FilterIds ?? new List<string>())), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Unlike the mail variant, this passes the report Id without converting it to text.
        /// </summary>
        public async Task<int> GetReportMessageAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new GetReportMessageCommandQuery(model.Id, Date(model.StartDate), Time(model.StartDate), Date(model.EndDate), Time(model.EndDate)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The quick report asked with a PUT, for long filter lists.
        /// </summary>
        public async Task<int> UpdateQuickReportMessageAsync(ReportOptions model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new GetQuickReportMessageWithPUTCommandQuery(Selection(model.EventSelection), ((int)model.EventType).ToStringInvariant(), Date(model.StartDate), Time(model.StartDate), Date(model.EndDate), Time(model.EndDate),
                model.CardFilter.ToStringInvariant(), model.CardFilterLowerBound, model.CardFilterUpperBound, string.Join(",", model.FilterIds ?? new List<string>())), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The tag and flush values go to the server unchanged.
        /// </summary>
        public async Task<bool> CancelReportAsync(string reportTag, string reportFlush, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new CancelReportCommandQuery(reportTag, reportFlush), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The second query argument is always null in these cross lists, and the ids are joined by
        /// Ids.
        /// </summary>
        public async Task<IEnumerable<CardByAccessLevelModel>> GetCardByAccessLevelAsync(IEnumerable<int> accessLevelIDs, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<CardByAccessLevelModel>>(await CommandHandler.ExecuteGetAsync(new GetCardByAccessLevelCommandQuery(Ids(accessLevelIDs), null), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<CardByCardTypeModel>> GetCardByCardTypeAsync(IEnumerable<int> cardTypeIDs, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<CardByCardTypeModel>>(await CommandHandler.ExecuteGetAsync(new GetCardByCardTypeCommandQuery(Ids(cardTypeIDs), null), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<CardByDoorModel>> GetCardByDoorAsync(IEnumerable<int> doorIDs, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<CardByDoorModel>>(await CommandHandler.ExecuteGetAsync(new GetCardByDoorAccessCommandQuery(Ids(doorIDs), null), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<DoorByCardTypeModel>> GetDoorsByCardTypeAsync(IEnumerable<int> cardTypeIDs, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorByCardTypeModel>>(await CommandHandler.ExecuteGetAsync(new GetDoorByCardTypeCommandQuery(Ids(cardTypeIDs), null), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<DoorByAccessLevelModel>> GetDoorsByAccessLevelAsync(IEnumerable<int> accessLevelIDs, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorByAccessLevelModel>>(await CommandHandler.ExecuteGetAsync(new GetDoorByAccessLevelCommandQuery(Ids(accessLevelIDs), null), cancellationToken).ConfigureAwait(false));

        public async Task<ReportStateModel> GetReportStateAsync(string reportTag, CancellationToken cancellationToken = default(CancellationToken))
            => Map<ReportStateModel>(await CommandHandler.ExecuteGetAsync(new GetReportStateCommandQuery(reportTag), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// string.Join throws ArgumentNullException when ids is null and returns an empty string
        /// for an empty sequence; ids 4 and 9 give "4,9".
        /// </summary>
        private static string Ids(IEnumerable<int> ids) => string.Join(",", ids);

        /// <summary>
        /// A null selection becomes an empty list, so it yields "" instead of throwing; each enum
        /// value is sent as its integer.
        /// </summary>
        private static string Selection(IEnumerable<EventSelection> selection) => Ids((selection ?? new List<EventSelection>()).Select(s => (int)s));

        /// <summary>
        /// Month comes first, with a two-digit month and day and a four-digit year. The invariant
        /// culture keeps "/" as the separator whatever the machine's culture.
        /// </summary>
        private static string Date(DateTime dateTime) => dateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

        /// <summary>
        /// Uses the 24-hour clock, so 2:07:09 in the afternoon becomes "14:07:09"; fractions of a
        /// second are dropped.
        /// </summary>
        private static string Time(DateTime dateTime) => dateTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }
}
