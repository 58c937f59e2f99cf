/*
 * Asks the service to email one custom report. It sends the report id as text, the date range, the
 * recipient list and the model's chosen format. Errors are routed to the standard handler, and the
 * result is not used.
 */
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Commands.Reports;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Reports.CustomReport;

namespace Renvenor.Entrapass.ViewModels.Commands.Reports
{
    public class SendReportByEmailCommand : IModelCommand<CustomReportViewModel>
    {
        public void Apply(CustomReportViewModel model)
        {
            // SilentSubscribe is what triggers the request.
            new SendReportByEmailServiceCommand(model.ReportId.ToString(),model.StartDate, model.EndDate,
                                           model.DestinationEmailCSV,model.ReportFormat)
                                          .Apply(model.RenvenorContext)
                                          .AttachErrorHandling(model)
                                          .SilentSubscribe();
        }
    }
}
