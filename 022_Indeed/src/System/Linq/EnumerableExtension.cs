using System.Collections;
using System.Collections.Generic;

namespace System.Linq
{
    /// <summary>
    ///     Provides extension methods for <see cref="IEnumerable" /> collections.
    /// </summary>
    public static class EnumerableExtension
    {
        /// <summary>
        ///     Provides an implementation of for each across a collection.
        /// </summary>
        /// <typeparam name="T">Collection data type.</typeparam>
        /// <param name="collection">Collection upon which to act.</param>
        /// <param name="action">Action to be performed against each item in the collection.</param>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach (var item in collection)
                action(item);
        }

        /// <summary>
        ///     Returns True/False as to whether a collection is empty
        /// </summary>
        /// <typeparam name="T">The <see cref="Type" /> of the elements inside the collection.</typeparam>
        /// <param name="collection">The <see cref="IEnumerable{T}" /> collection that we wish to extend.</param>
        /// <returns>True/False indicating whether the collection is empty.</returns>
        public static bool Empty<T>(this IEnumerable<T> collection)
        {
            // Any stops after the first element, so this does not enumerate the whole sequence.
            return !collection.Any();
        }

        /// <summary>
        ///     The collection, or an empty one when it is null.
        /// </summary>
        public static IEnumerable<T> Safe<T>(this IEnumerable<T> collection)
        {
            return collection ?? Enumerable.Empty<T>();
        }

        /// <summary>
        ///     Retrieves a random element from the specified <paramref name="collection" /> .
        /// </summary>
        /// <typeparam name="T">The <see cref="Type" /> of the elements inside the collection.</typeparam>
        /// <param name="collection">The <see cref="IEnumerable{T}" /> collection that we wish to extend.</param>
        /// <returns>A random <typeparamref name="T" /> element from the collection.</returns>
        public static T RandomElement<T>(this IEnumerable<T> collection)
        {
            // The sequence is enumerated several times (Any, Count, ElementAt), so lazy or
            // one-shot sources may give inconsistent results; empty returns default(T).
            return collection.Any()
                ? collection.ElementAt(Indeed.Helpers.MathHelper.GetRandom(0, collection.Count()))
                : default(T);
        }

        /// <summary>
        ///     The number of items of an untyped collection (such as a control's ItemsSource).
        /// </summary>
        public static int Count(this IEnumerable collection)
        {
            return collection.Cast<object>().Count();
        }

        /// <summary>
        ///     Whether an untyped collection holds any item.
        /// </summary>
        public static bool Any(this IEnumerable collection)
        {
            return collection.Cast<object>().Any();
        }
    }
}
