/*
 * Requests creation of a quick report archive on the service. It sends the selected reports, the
 * event type, the full start and end dates, the filters and the card-field filter. On a successful
 * int-valued response it stores the returned report id, promotes the reception state from request
 * to created, and advances the wizard one step.
 */
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Commands.Reports;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport;

namespace Renvenor.Entrapass.ViewModels.Commands.Reports
{
    public class SendRequestQuickReportArchiveCommand : IModelCommand<QuickReportViewModel>
    {
        public void Apply(QuickReportViewModel model)
        {
            // The full dates are nullable and read with .Value, so both must be set before this
            // runs. The selected card field is sent as its position in CardFields, as text; for
            // example, the third field gives "2".
            new SendRequestQuickReportArchiveServiceCommand(model.SelectedAvailableReports.Select(vm => vm.Model.ID).ToList(), 
                                    model.SelectedEventType.ID, model.GetFullStartDate().Value, model.GetFullEndDate().Value, 
                                    model.SelectedFilterIds, 
                                    model.UserFilterByFieldViewModel.UsingFieldFilter
                                    , model.UserFilterByFieldViewModel.CardFields.IndexOf(model.UserFilterByFieldViewModel.SelectedCardField).ToString()
                                    , model.UserFilterByFieldViewModel.FieldFilterText)
                          .Apply(model.RenvenorContext)
                          .AttachErrorHandling(model)
                          .Do(response =>
                                  {
                                      // Only a ValueRestResponse<int> carries the new report id.
                                      // Any other response type leaves the model unchanged.
                                      var idResponse = response as ValueRestResponse<int>;
                                      if (idResponse != null)
                                      {
                                          model.ReportId = idResponse.Value;

                                          // The state is promoted only from IsRequestReport, so
                                          // any other current state is left as it is.
                                          if (model.State == Business.Events.ReportReceptionState.IsRequestReport)
                                              model.State = Business.Events.ReportReceptionState.IsCreatedReport;

                                          model.GoToStep(model.Step + 1);
                                      }
                                  })
                          .SilentSubscribe();
        }
    }
}
