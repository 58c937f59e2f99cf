using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Logs in again and sends the command once more when the server answers that the session
    /// timed out; a second timeout, or one with automatic relogin off, reaches the caller.
    /// </summary>
    public class SessionTimeoutCommandHandler<T> : ICommandHandler<T>
    {
        private readonly ISmartService smartService;
        private readonly ICommandHandler<T> handler;

        public SessionTimeoutCommandHandler(ISmartService smartService, ICommandHandler<T> handler)
        {
            this.smartService = smartService;
            this.handler = handler;
        }

        public async Task<T> ExecuteAsync(CancellationToken cancellationToken)
        {
            try
            {
                return await handler.ExecuteAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (SessionTimeoutException) when (smartService.Options.AutoRelogin && smartService.Options.AuthenticationManager != null)
            {
                await smartService.Options.AuthenticationManager.ReloginAsync(smartService, cancellationToken).ConfigureAwait(false);
                return await handler.ExecuteAsync(cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
