/*
 * Builds ready-made async data sources that finish synchronously inside Subscribe: Empty completes
 * at once with no values, and Return delivers one stored value and then completes. Each call to
 * Subscribe replays this to its own observer.
 */
using System;
using System.Reactive.Disposables;

namespace Indeed
{
    public static class AsyncData
    {
        #region Nested Types

        private class EmptyAsyncData<T> : IAsyncData<T>
        {
            #region IAsyncData Members
            public IDisposable Subscribe(IObserver<T> observer)
            {
                observer.OnCompleted();
                // Nothing is left running after Subscribe returns, so there is nothing to cancel.
                return Disposable.Empty;
            }
            #endregion
        }

        private class ValueAsyncData<T> : IAsyncData<T>
        {
            private readonly T value;

            public ValueAsyncData(T value)
            {
                // Stored as given, so a null value is still delivered through OnNext.
                this.value = value;
            }

            #region IAsyncData<T> Members

            public IDisposable Subscribe(IObserver<T> observer)
            {
                observer.OnNext(value);
                observer.OnCompleted();
                return Disposable.Empty;
            }
            #endregion
        }
        #endregion


        public static IAsyncData<T> Empty<T>()
        {
            return new EmptyAsyncData<T>();
        }

        public static IAsyncData<T> Return<T>(T value)
        {
            return new ValueAsyncData<T>(value);
        }
    }
}
