/*
 * Extension methods that convert between .NET sequences (IEnumerable, IEnumerator, arrays) and
 * Nevron NOV's INIterable, INIterator and INArray. Each one passes its argument straight to the
 * matching NCLRAdapt<T> adapter, so LINQ and foreach can run over NOV collections and NOV APIs can
 * take ordinary .NET collections.
 */
using Nevron.Nov.DataStructures;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.NOV
{
    public static class NIterableExtensions
    {
        public static IEnumerable<T> ToEnumerable<T>(this INIterable<T> iterable)
        {
            return NCLRAdapt<T>.ToIEnumerable(iterable);
        }

        public static IEnumerator<T> ToIEnumerator<T>(this INIterator<T> enumerator)
        {
            return NCLRAdapt<T>.ToIEnumerator(enumerator);
        }

        public static INArray<T> ToINArray<T>(this T[] array)
        {
            return NCLRAdapt<T>.ToINArray(array);
        }

        public static INIterable<T> ToINIterable<T>(this IEnumerable<T> enumerable)
        {
            return NCLRAdapt<T>.ToINIterable(enumerable);
        }

        public static INIterator<T> ToINIterator<T>(this IEnumerator<T> enumerator)
        {
            return NCLRAdapt<T>.ToINIterator(enumerator);
        }
    }
}
