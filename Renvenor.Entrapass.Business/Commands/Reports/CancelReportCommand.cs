/*
 * Cancels one report by its tag, with a text flag that tells the server whether the wizard went
 * back; the context comes in at Apply rather than at construction.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Reports
{
    /// <summary>
    /// Cancels a report run on the server; going back in the wizard flushes the events the server holds for it.
    /// </summary>
    public class CancelReportCommand : IAsyncModelCommand<RenvenorContext, IRestResponse>
    {
        private readonly string reportTag;
        private readonly ReportCancellationType cancellationType;

        public CancelReportCommand(string reportTag, ReportCancellationType cancellationType)
        {
            this.reportTag = reportTag;
            this.cancellationType = cancellationType;
        }

        /// <summary>
        /// One command can be applied to any context, as the session key is taken from the context
        /// handed in here.
        /// </summary>
        public IAsyncData<IRestResponse> Apply(RenvenorContext context)
        {
            // bool.ToString gives "True" for GoBackInTheWizard and "False" for UserCanceled.
            return ServiceProvider.Instance.Resolve<IReportService>()
                .CancelReport(context.Operator.SdKey, reportTag, (cancellationType == ReportCancellationType.GoBackInTheWizard).ToString())
                .ErrorsAsExceptions();
        }
    }
}
