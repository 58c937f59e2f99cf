using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Answers the given result instead of failing when the component is not on the server, e.g.
    /// when a delete finds it already gone.
    /// </summary>
    public class ComponentDoesNotExistCommandHandler<T> : ICommandHandler<T>
    {
        private readonly T result;
        private readonly ICommandHandler<T> handler;

        public ComponentDoesNotExistCommandHandler(T result, ICommandHandler<T> handler)
        {
            this.result = result;
            this.handler = handler;
        }

        public async Task<T> ExecuteAsync(CancellationToken cancellationToken)
        {
            try
            {
                return await handler.ExecuteAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (ComponentDoesNotExistException)
            {
                return result;
            }
        }
    }
}
