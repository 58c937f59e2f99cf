using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Builds the handler chain for each command kind. Every chain puts the function inside a
    /// session-timeout handler.
    /// </summary>
    internal sealed class CommandHandler
    {
        readonly ISmartService smartService;

        public CommandHandler(ISmartService smartService)
        {
            this.smartService = smartService;
        }

        public ICommandHandler<T> GetDefaultCommandHandler<T>(Func<CancellationToken, Task<T>> func)
        {
            return new SessionTimeoutCommandHandler<T>(smartService, new FuncCommandHandler<T>(func));
        }

        /// <summary>
        /// Add, get, update and save return exactly GetDefaultCommandHandler. Only delete builds a
        /// different chain.
        /// </summary>
        public ICommandHandler<T> GetDefaultAddCommandHandler<T>(Func<CancellationToken, Task<T>> func)
        {
            return GetDefaultCommandHandler(func);
        }

        public ICommandHandler<bool> GetDefaultDeleteCommandHandler(Func<CancellationToken, Task<bool>> func)
        {
            // The does-not-exist handler wraps the session-timeout chain from outside and is given
            // true as its result value.
            return new ComponentDoesNotExistCommandHandler<bool>(true, GetDefaultCommandHandler(func));
        }

        public ICommandHandler<T> GetDefaultGetCommandHandler<T>(Func<CancellationToken, Task<T>> func)
        {
            return GetDefaultCommandHandler(func);
        }

        public ICommandHandler<T> GetDefaultUpdateCommandHandler<T>(Func<CancellationToken, Task<T>> func)
        {
            return GetDefaultCommandHandler(func);
        }

        public ICommandHandler<T> GetDefaultSaveCommandHandler<T>(Func<CancellationToken, Task<T>> func)
        {
            return GetDefaultCommandHandler(func);
        }
    }
}
