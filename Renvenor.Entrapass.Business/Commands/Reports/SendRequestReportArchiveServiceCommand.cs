using System;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Reports
{
    /// <summary>
    /// Asks the server for a custom report of a period; the server answers with the number of the report it
    /// queued, whose events then come with the event stream (its count, to the report watcher).
    /// </summary>
    public class SendRequestReportArchiveServiceCommand : IAsyncModelCommand<RenvenorContext, IRestResponse>
    {
        private readonly string reportId;
        private readonly DateTime startDate;
        private readonly DateTime endDate;

        public SendRequestReportArchiveServiceCommand(string reportId, DateTime startDate, DateTime endDate)
        {
            this.reportId = reportId;
            this.startDate = startDate;
            this.endDate = endDate;
        }

        public IAsyncData<IRestResponse> Apply(RenvenorContext context)
        {
            return ServiceProvider.Instance.Resolve<IReportService>()
                .SendRequestReportArchive(context.Operator.SdKey, reportId, startDate, endDate)
                .SelectMany(EventsMonitoringTask.HandOnReportRun)
                .ErrorsAsExceptions();
        }
    }
}
