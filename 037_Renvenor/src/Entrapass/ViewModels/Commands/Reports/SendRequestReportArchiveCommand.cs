/*
 * Requests creation of an archive for the selected custom report over the full date range. When
 * the service returns an int-valued response, it stores that value as the report id and moves the
 * wizard to the next step. Errors go to the standard handler.
 */
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Commands.Reports;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Reports.CustomReport;

namespace Renvenor.Entrapass.ViewModels.Commands.Reports
{
    public class SendRequestReportArchiveCommand : IModelCommand<CustomReportViewModel>
    {
        public void Apply(CustomReportViewModel model)
        {
            // GetFullStartDate and GetFullEndDate are read with .Value, so both dates must be set
            // before this command runs.
            new SendRequestReportArchiveServiceCommand(model.SelectedReport.ID, model.GetFullStartDate().Value, model.GetFullEndDate().Value)
                          .Apply(model.RenvenorContext)
                          .AttachErrorHandling(model)
                          .Do(response =>
                                  {
                                        // Only an int value response advances the wizard. Any
                                        // other type leaves both ReportId and Step untouched.
                                        var idResponse = response as ValueRestResponse<int>;

                                        if (idResponse != null)
                                        {
                                            model.ReportId = idResponse.Value;
                                            model.GoToStep(model.Step + 1);
                                        }
                                  })
                          .SilentSubscribe();
        }
    }
}
