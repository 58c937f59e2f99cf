/*
 * Implements IAsyncModelCommand, so the context comes to Apply rather than to the constructor,
 * which only records the report id, period, address and format. Apply sends these with the context
 * operator's SdKey to IReportService.SendReportByEmail.
 */
using System;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Reports
{
    /// <summary>
    /// Asks the server to send a custom report of a period by e-mail; the server answers with the number of the
    /// report it queued.
    /// </summary>
    public class SendReportByEmailServiceCommand : IAsyncModelCommand<RenvenorContext, IRestResponse>
    {
        private readonly string reportId;
        private readonly DateTime startDate;
        /// <summary>
        /// Nothing here checks that the end comes after the start; the two dates go to the service
        /// in the order given.
        /// </summary>
        private readonly DateTime endDate;
        private readonly string email;
        private readonly ReportFormat format;

        public SendReportByEmailServiceCommand(string reportId, DateTime startDate, DateTime endDate, string email, ReportFormat format)
        {
            this.reportId = reportId;
            this.startDate = startDate;
            this.endDate = endDate;
            this.email = email;
            this.format = format;
        }

        public IAsyncData<IRestResponse> Apply(RenvenorContext context)
        {
            // The format travels as its enum member name from ToString, so renaming a ReportFormat
            // member changes the text the server receives.
            return ServiceProvider.Instance.Resolve<IReportService>()
                .SendReportByEmail(context.Operator.SdKey, reportId, startDate, endDate, email, format.ToString())
                .ErrorsAsExceptions();
        }
    }
}
