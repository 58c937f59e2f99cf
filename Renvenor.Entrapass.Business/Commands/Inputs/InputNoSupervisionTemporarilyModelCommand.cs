/*
 * Sends the input id as an int and the delay as an unparsed string to
 * IInputService.InputNoSupervisionTemporarily, with the SdKey of the context's current operator.
 * The service is resolved from ServiceProvider.Instance each time Execute runs.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Inputs
{
    /// <summary>
    /// Takes an input out of supervision (bypasses it) for the delay given; a server error comes as
    /// the error.
    /// </summary>
    public class InputNoSupervisionTemporarilyModelCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly int inputId;
        /// <summary>
        /// Not converted or range-checked here; an empty or non-numeric delay reaches the service
        /// unchanged.
        /// </summary>
        private readonly string delay;

        public InputNoSupervisionTemporarilyModelCommand(RenvenorContext context, int inputId, string delay)
        {
            Context = context;
            this.inputId = inputId;
            this.delay = delay;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IInputService>().InputNoSupervisionTemporarily(Context.Operator.SdKey, inputId, delay).ErrorsAsExceptions();
        }
    }
}
