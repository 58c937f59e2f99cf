using System;
using System.Reactive.Disposables;

namespace ApplicationFramework.Extensions
{
    public static class DisposableExtensions
    {
        /// <summary>
        /// Adds the item to the bag, so disposing the bag disposes it; returns the item.
        /// </summary>
        public static T DisposeWith<T>(this T item, CompositeDisposable bag) where T : IDisposable
        {
            bag.Add(item);
            return item;
        }

        /// <summary>
        /// Makes the item the current disposable of the serial one, which disposes the previous
        /// one; returns the item.
        /// </summary>
        public static T DisposeWith<T>(this T item, SerialDisposable serial) where T : IDisposable
        {
            serial.Disposable = item;
            return item;
        }
    }
}
