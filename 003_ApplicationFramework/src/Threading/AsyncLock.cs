using System;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;

namespace ApplicationFramework.Threading
{
    /// <summary>
    /// Lets one caller at a time into a section that awaits; disposing the handle leaves it.
    /// </summary>
    public class AsyncLock
    {
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public async Task<IDisposable> LockAsync(CancellationToken ct)
        {
            await _semaphore.WaitAsync(ct);
            return Disposable.Create(() => _semaphore.Release());
        }
    }
}
