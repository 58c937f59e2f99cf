/*
 * Reads and writes a single state value asynchronously, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ApplicationFramework
{
    public interface IStateService<T>
    {
        Task<T> GetState(CancellationToken ct);

        Task SetState(CancellationToken ct, T value);
    }
}
