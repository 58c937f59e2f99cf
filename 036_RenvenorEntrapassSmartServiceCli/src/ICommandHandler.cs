using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// One link of the chain that runs a command; each link may wrap the next.
    /// </summary>
    public interface ICommandHandler<T>
    {
        Task<T> ExecuteAsync(CancellationToken cancellationToken);
    }
}
