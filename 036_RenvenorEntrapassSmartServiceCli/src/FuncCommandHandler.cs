/*
 * Adapts a delegate to the command handler interface. The function given at construction runs on
 * each ExecuteAsync call with the caller's cancellation token, and its task is returned unchanged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// The innermost link: runs the command itself.
    /// </summary>
    public class FuncCommandHandler<T> : ICommandHandler<T>
    {
        private readonly Func<CancellationToken, Task<T>> func;

        public FuncCommandHandler(Func<CancellationToken, Task<T>> func)
        {
            this.func = func;
        }

        public Task<T> ExecuteAsync(CancellationToken cancellationToken)
        {
            return func(cancellationToken);
        }
    }
}
