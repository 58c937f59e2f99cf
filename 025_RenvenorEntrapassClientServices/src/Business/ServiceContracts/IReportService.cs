/*
 * Declares reporting: listing reports, emailing a saved or quick report, requesting an archive of
 * either, and cancelling or polling a report by its tag. Each period is given as a pair of
 * DateTime values, start and end.
 */
using System;
using System.Collections.Generic;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IReportService
    {
        IAsyncData<IRestResponse> GetReports(Guid sdKey);

        IAsyncData<IRestResponse> SendReportByEmail(Guid sdKey, string reportID, DateTime startDate, DateTime endDate, string email, string reportFormat);

        /// <summary>
        /// A quick report is described inline by event selection and type, filterIds and an
        /// optional card filter, instead of by a saved report id.
        /// </summary>
        IAsyncData<IRestResponse> SendQuickReportByEmail(Guid sdKey, string eventSelection, string eventType, DateTime startDate, DateTime endDate, string email, string reportFormat, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText);

        IAsyncData<IRestResponse> SendRequestReportArchive(Guid sdKey, string reportID, DateTime startDate, DateTime endDate);

        IAsyncData<IRestResponse> SendRequestQuickReportArchive(Guid sdKey, string eventSelection, string eventType, DateTime startDate, DateTime endDate, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText);

        IAsyncData<IRestResponse> CancelReport(Guid sdKey, string reportTag, string reportFlush);

        IAsyncData<IRestResponse> GetReportState(Guid sdKey, string reportTag);
    }
}
