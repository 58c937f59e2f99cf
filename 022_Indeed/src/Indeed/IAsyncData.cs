using System;

namespace Indeed
{
    /// <summary>
    /// One asynchronous result: the value arrives through OnNext, then OnCompleted, or OnError.
    /// </summary>
    public interface IAsyncData<out T> : IObservable<T>
    {
    }
}
