using System;
using System.Collections.Generic;
using System.Globalization;
using Indeed.Query;

namespace Renvenor.Entrapass.Client.Services.Commands.Reports
{
    /// <summary>
    /// Parameters the report calls share: the period as separate dates and times, and the
    /// event report's filters.
    /// </summary>
    internal static class ReportQueryBuilderExtensions
    {
        public static IQueryBuilder Period(this IQueryBuilder builder, DateTime startDate, DateTime endDate)
        {
            return builder
                .Param("startDate", startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                .Param("startTime", startDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture))
                .Param("endDate", endDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                .Param("endTime", endDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The card filter text bounds the filtered field on both sides, so only that value
        /// matches.
        /// </summary>
        public static IQueryBuilder EventFilters(this IQueryBuilder builder, string eventSelection, string eventType, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText)
        {
            return builder
                .Param("EventSelection", eventSelection)
                .Param("EventType", eventType)
                .Param("filterIDs", string.Join(",", filterIds))
                .Param("cardFilter", cardFilterType, () => useCardFilter)
                .Param("cardFilterLowerBound", cardFilterText, () => useCardFilter)
                .Param("cardFilterUpperBound", cardFilterText, () => useCardFilter);
        }
    }
}
