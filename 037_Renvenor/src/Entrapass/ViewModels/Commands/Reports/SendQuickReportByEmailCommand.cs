/*
 * Asks the service to email the selected quick reports. It collects the IDs of the selected
 * reports, the event type, the date range, the recipients, the filters and the card-field filter,
 * then runs the service command against the model's context. Errors go to the standard handler.
 */
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Commands.Reports;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport;

namespace Renvenor.Entrapass.ViewModels.Commands.Reports
{
    public class SendQuickReportByEmailCommand : IModelCommand<QuickReportViewModel>
    {
        public void Apply(QuickReportViewModel model)
        {
            // The format is always PDF here. The card field is sent by its Key, and the
            // subscription only starts the request; its result is not used.
            new SendQuickReportByEmailServiceCommand(model.SelectedAvailableReports.Select(vm => vm.Model.ID).ToList(), model.SelectedEventType.ID,
                    model.StartDate, model.EndDate, model.DestinationEmailCSV, ReportFormat.Pdf, model.SelectedFilterIds, model.UserFilterByFieldViewModel.UsingFieldFilter, model.UserFilterByFieldViewModel.SelectedCardField.Key, model.UserFilterByFieldViewModel.FieldFilterText)
                    .Apply(model.RenvenorContext)
                    .AttachErrorHandling(model)
                    .SilentSubscribe();
        }
    }
}
