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
            if (disposed)
            {
                return;
            }

            disposed = true;
            DisposeManagedResources();
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeManagedResources()
        {
        }
    }
}
