/*
 * Sends a relay id and a delay string to IRelayService.TemporarilyActivateRelay with the current
 * operator's SdKey. The service is resolved from ServiceProvider.Instance each time Execute runs.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Relays
{
    /// <summary>
    /// Activates a relay for the delay given; a server error comes as the error.
    /// </summary>
    public class TemporarilyActivateRelayModelCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly int relayId;
        /// <summary>
        /// Kept as text and forwarded unparsed; an empty or non-numeric value is not rejected here
        /// but goes to the service as is.
        /// </summary>
        private readonly string delay;

        public TemporarilyActivateRelayModelCommand(RenvenorContext context, int relayId, string delay)
        {
            Context = context;
            this.relayId = relayId;
            this.delay = delay;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IRelayService>().TemporarilyActivateRelay(Context.Operator.SdKey, relayId, delay).ErrorsAsExceptions();
        }
    }
}
