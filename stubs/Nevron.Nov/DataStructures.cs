// Stand-in for the Nevron Open Vision library (Nevron.Nov.DataStructures): lists, iterators, filters
// and the adapters to .NET collections.
using System.Collections;
using System.Collections.Generic;

namespace Nevron.Nov.DataStructures
{
    public interface INIterator<T>
    {
        T Current { get; }
        bool MoveNext();
    }

    public interface INIterable<T>
    {
        INIterator<T> GetIterator();
    }

    public interface INArray<T> : INIterable<T>
    {
    }

    public interface INList<T> : INArray<T>
    {
    }

    public interface INFilter<T>
    {
        bool Filter(T item);
    }

    public class NIterator<T> : INIterator<T>
    {
        readonly IEnumerable<T> source;
        IEnumerator<T> enumerator;

        public NIterator(IEnumerable<T> source)
        {
            this.source = source;
            enumerator = source.GetEnumerator();
        }

        public T Current => enumerator.Current;
        public bool MoveNext() => enumerator.MoveNext();
    }

    public class NList<T> : INList<T>, IEnumerable<T>
    {
        readonly List<T> items;

        public NList()
        {
            items = new List<T>();
        }

        public NList(IEnumerable<T> items)
        {
            this.items = new List<T>(items);
        }

        public int Count => items.Count;

        public T this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public void Add(T item) => items.Add(item);
        public void AddNoNull(T item)
        {
            if (item != null) items.Add(item);
        }
        public T[] ToArray() => items.ToArray();
        public T[] Items => items.ToArray();
        public INIterator<T> GetIterator() => new NIterator<T>(items);

        /// <summary>An iterator from the last item to the first (over a copy, so items may be removed meanwhile).</summary>
        public INIterator<T> GetReverseIterator()
        {
            var copy = items.ToArray();
            System.Array.Reverse(copy);
            return new NIterator<T>(copy);
        }

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>Adapters between the toolkit's iterables and .NET enumerables.</summary>
    public static class NCLRAdapt<T>
    {
        public static IEnumerable<T> ToIEnumerable(INIterable<T> iterable)
        {
            if (iterable is IEnumerable<T> enumerable) return enumerable;
            return Enumerate(iterable.GetIterator());
        }

        public static IEnumerator<T> ToIEnumerator(INIterator<T> iterator) => Enumerate(iterator).GetEnumerator();

        public static INArray<T> ToINArray(T[] array) => new NList<T>(array);

        public static INIterable<T> ToINIterable(IEnumerable<T> enumerable) => new NEnumerableIterable(enumerable);

        public static INIterator<T> ToINIterator(IEnumerator<T> enumerator) => new NEnumeratorIterator(enumerator);

        static IEnumerable<T> Enumerate(INIterator<T> iterator)
        {
            while (iterator.MoveNext()) yield return iterator.Current;
        }

        class NEnumerableIterable : INIterable<T>, IEnumerable<T>
        {
            readonly IEnumerable<T> enumerable;

            public NEnumerableIterable(IEnumerable<T> enumerable)
            {
                this.enumerable = enumerable;
            }

            public INIterator<T> GetIterator() => new NIterator<T>(enumerable);
            public IEnumerator<T> GetEnumerator() => enumerable.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => enumerable.GetEnumerator();
        }

        class NEnumeratorIterator : INIterator<T>
        {
            readonly IEnumerator<T> enumerator;

            public NEnumeratorIterator(IEnumerator<T> enumerator)
            {
                this.enumerator = enumerator;
            }

            public T Current => enumerator.Current;
            public bool MoveNext() => enumerator.MoveNext();
        }
    }
}
