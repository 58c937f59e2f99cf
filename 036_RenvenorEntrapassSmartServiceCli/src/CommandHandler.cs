using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Older = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Builds the handler chain for each command kind. Every chain puts the function inside a
    /// session-timeout handler. The Execute methods send a query through the chain of its kind, with
    /// the system and session key that the smart service holds when each attempt starts.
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

        public Task<T> ExecuteAsync<T>(ICommandQuery<T> query, CancellationToken cancellationToken)
        {
            return GetDefaultCommandHandler(Send(query)).ExecuteAsync(cancellationToken);
        }

        public Task<T> ExecuteAddAsync<T>(ICommandQuery<T> query, CancellationToken cancellationToken)
        {
            return GetDefaultAddCommandHandler(Send(query)).ExecuteAsync(cancellationToken);
        }

        public Task<T> ExecuteGetAsync<T>(ICommandQuery<T> query, CancellationToken cancellationToken)
        {
            return GetDefaultGetCommandHandler(Send(query)).ExecuteAsync(cancellationToken);
        }

        public Task<T> ExecuteUpdateAsync<T>(ICommandQuery<T> query, CancellationToken cancellationToken)
        {
            return GetDefaultUpdateCommandHandler(Send(query)).ExecuteAsync(cancellationToken);
        }

        public Task<T> ExecuteSaveAsync<T>(ICommandQuery<T> query, CancellationToken cancellationToken)
        {
            return GetDefaultSaveCommandHandler(Send(query)).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// For a query that answers nothing.
        /// </summary>
        public Task ExecuteUpdateAsync(ICommandQuery query, CancellationToken cancellationToken)
        {
            return GetDefaultUpdateCommandHandler(async ct =>
            {
                await query.ExecuteAsync(smartService.LoginOptions.System, smartService.Operator.SessionKey, ct).ConfigureAwait(false);
                return true;
            }).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// True when the server answers OK, or when the component is already gone.
        /// </summary>
        public Task<bool> ExecuteDeleteAsync(ICommandQuery<ServiceCommandResultDto> query, CancellationToken cancellationToken)
        {
            return GetDefaultDeleteCommandHandler(async ct => (bool)await Send(query)(ct).ConfigureAwait(false)).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// For a delete whose answer is no command result: true once it is sent, or when the
        /// component is already gone.
        /// </summary>
        public Task<bool> ExecuteDeleteAsync<T>(ICommandQuery<T> query, CancellationToken cancellationToken)
        {
            return GetDefaultDeleteCommandHandler(async ct =>
            {
                await Send(query)(ct).ConfigureAwait(false);
                return true;
            }).ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// The open answer body, to be disposed by the caller.
        /// </summary>
        public Task<System.IO.Stream> ReadStreamAsync(ICommandQuery<System.IO.Stream> query, CancellationToken cancellationToken)
        {
            return ExecuteGetAsync(query, cancellationToken);
        }

        private Func<CancellationToken, Task<T>> Send<T>(ICommandQuery<T> query)
        {
            return ct => CommandExecutor.ExecuteAsync(smartService, query, ct);
        }

        /// <summary>
        /// The older queries (Business/Services/Queries) hold their system and take only the key.
        /// </summary>
        public Task<T> ExecuteAsync<T>(Older.ICommandQuery<T> query, CancellationToken cancellationToken)
        {
            return GetDefaultCommandHandler(Send(query)).ExecuteAsync(cancellationToken);
        }

        public Task<bool> ExecuteDeleteAsync(Older.ICommandQuery<Older.ServiceCommandResult> query, CancellationToken cancellationToken)
        {
            return GetDefaultDeleteCommandHandler(async ct => (bool)await Send(query)(ct).ConfigureAwait(false)).ExecuteAsync(cancellationToken);
        }

        private Func<CancellationToken, Task<T>> Send<T>(Older.ICommandQuery<T> query)
        {
            return ct => query.ExecuteAsync(smartService.Operator.SessionKey, ct);
        }
    }
}
