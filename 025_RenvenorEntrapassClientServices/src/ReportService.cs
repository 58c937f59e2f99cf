/*
 * Sends report requests to the Entrapass REST API: listing reports, emailing or archiving saved
 * and quick reports, cancelling a run and asking for its state. Every method builds a new query or
 * command from its arguments and returns the Execute result for the configured endpoint without
 * reading it. A report run is identified by a tag string, which CancelReport and GetReportState
 * both take.
 */
using System;
using System.Collections.Generic;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Commands.Reports;
using Renvenor.Entrapass.Client.Services.Queries.Report;
using System.Windows;

// Entrapass Background Service Webclient implementation for the IReportService

namespace Renvenor.Entrapass.Client.Services
{
    public class ReportService : IReportService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint
        {
            // Not cached; each call reads the address from ServerConfig.
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }

        public IAsyncData<IRestResponse> GetReports(Guid sdKey)
        {
            GetListOfReportsRestQuery query = new GetListOfReportsRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> SendReportByEmail(Guid sdKey, string reportID, DateTime startDate, DateTime endDate, string email, string reportFormat)
        {
            // startDate and endDate are passed as DateTime with no check here that start precedes
            // end. email and reportFormat also go through unchanged.
            SendReportByEmailRestCommand command = new SendReportByEmailRestCommand(sdKey, reportID, startDate, endDate, email, reportFormat);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> SendQuickReportByEmail(Guid sdKey, string eventSelection, string eventType, DateTime startDate, DateTime endDate, string email, string reportFormat, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText)
        {
            // A quick report is described by event selection, event type and filter ids instead of
            // a report id. The card filter fields are passed even when useCardFilter is false,
            // which leaves their use to the command.
            SendQuickReportByEmailRestCommand command = new SendQuickReportByEmailRestCommand(sdKey, eventSelection, eventType, startDate, endDate, email, reportFormat, filterIds, useCardFilter, cardFilterType, cardFilterText);
            return command.Execute(apiEndpoint);
        }


        public IAsyncData<IRestResponse> SendRequestReportArchive(Guid sdKey, string reportID, DateTime startDate, DateTime endDate)
        {
            // Takes the same selection as SendReportByEmail, minus the email address and format.
            SendRequestReportArchiveRestCommand command = new SendRequestReportArchiveRestCommand(sdKey, reportID, startDate, endDate);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> SendRequestQuickReportArchive(Guid sdKey, string eventSelection, string eventType, DateTime startDate, DateTime endDate, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText)
        {
            SendRequestQuickReportArchiveRestCommand command = new SendRequestQuickReportArchiveRestCommand(sdKey, eventSelection, eventType, startDate, endDate, filterIds, useCardFilter, cardFilterType, cardFilterText);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> CancelReport(Guid sdKey, string reportTag, string reportFlush)
        {
            // reportFlush is a string passed through untouched, and the tag names the run to
            // cancel.
            CancelReportRestCommand command = new CancelReportRestCommand(sdKey, reportTag, reportFlush);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// How many events the report run named by its tag holds (ReportStateInfoDTO).
        /// </summary>
        public IAsyncData<IRestResponse> GetReportState(Guid sdKey, string reportTag)
        {
            return new GetReportStateRestQuery(sdKey, reportTag).Execute(apiEndpoint);
        }

       
    }
}
