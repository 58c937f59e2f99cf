/*
 * Forwards a command query to run against the smart service, supplying the service's login system
 * and the current operator session key so callers need not pass them.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Business
{
    public class CommandExecutor
    {
        public static Task<T> ExecuteAsync<T>(ISmartService smartService, ICommandQuery<T> command, CancellationToken cancellationToken)
        {
            if (smartService == null)
                throw new ArgumentNullException(nameof(smartService));

            if (command == null)
                throw new ArgumentNullException(nameof(command));

            // The method is not async, so the null checks above throw directly to the caller
            // instead of being stored in the returned task.
            return command.ExecuteAsync(smartService.LoginOptions.System, smartService.Operator.SessionKey, cancellationToken);
        }
    }
}
