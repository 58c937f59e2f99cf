/*
 * Holds an operator id and the chosen welcome e-mail as a string. When Apply is called with a
 * context, both go through IOperatorService.SendOperatorWelcomeEmail, and that context's operator
 * SdKey authenticates the request.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Operators
{
    /// <summary>
    /// Sends an operator the welcome e-mail chosen for it; a server error comes as the error.
    /// </summary>
    public class SendOperatorWelcomeEmailCommand
    {
        private readonly string operatorId;
        private readonly string webWelcomeEmail;

        public SendOperatorWelcomeEmailCommand(string operatorId, string webWelcomeEmail)
        {
            this.operatorId = operatorId;
            this.webWelcomeEmail = webWelcomeEmail;
        }

        /// <summary>
        /// The context is given per call, so the same command can be applied under different
        /// contexts.
        /// </summary>
        public IAsyncData<IRestResponse> Apply(RenvenorContext context)
        {
            return ServiceProvider.Instance.Resolve<IOperatorService>().SendOperatorWelcomeEmail(context.Operator.SdKey, operatorId, webWelcomeEmail).ErrorsAsExceptions();
        }
    }
}
