/*
 * A single async query yielding a T, run with a session key and a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    public interface ICommandQuery<T>
    {
        Task<T> ExecuteAsync(string sessionKey, CancellationToken cancellationToken);
    }
}
