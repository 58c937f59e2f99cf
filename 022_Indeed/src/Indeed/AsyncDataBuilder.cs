using System;

namespace Indeed
{
    /// <summary>
    /// Wraps any observable as IAsyncData; each subscription subscribes to the source again.
    /// </summary>
    internal sealed class AsyncDataBuilder<T> : IAsyncData<T>
    {
        private readonly IObservable<T> source;

        public AsyncDataBuilder(IObservable<T> source)
        {
            this.source = source;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return source.Subscribe(observer);
        }
    }
}
