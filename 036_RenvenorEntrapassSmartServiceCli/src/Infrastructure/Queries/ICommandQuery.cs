/*
 * Declares a command that runs against a system under a session key, either completing without a
 * value or, in the generic form, producing a T.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries

{
    public interface ICommandQuery
    {
        Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken);
    }

    public interface ICommandQuery<T>
    {
        Task<T> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken);
    }

}
