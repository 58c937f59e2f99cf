/*
 * A logging watcher that can be initialized and must be disposed.
 */
using System;

namespace ApplicationFramework.Logging
{
    public interface IGenericLoggingWatcher : IInitializable, IDisposable
    {
    }
}
