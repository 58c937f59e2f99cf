/*
 * Base for disposable types: the public Dispose goes through a guarded virtual overload, so
 * cleanup runs at most one time, and then finalization is suppressed.
 */
using System;

namespace Renvenor
{
    /// <summary>
    /// Runs DisposeManagedResources once, on the first Dispose call.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // The flag is set before cleanup runs, so if DisposeManagedResources throws, the
            // object still counts as disposed and cleanup is not retried.
            disposed = true;
            if (disposing)
            {
                DisposeManagedResources();
            }
        }

        protected virtual void DisposeManagedResources()
        {
        }
    }
}
