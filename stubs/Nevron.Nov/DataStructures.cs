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
        void Reset();
    }

    public interface INIterable<T>
    {
        INIterator<T> GetIterator();
    }

    public interface INArray<T> : INIterable<T>
    {
        int Count { get; }
        T this[int index] { get; set; }
    }

    public interface INList<T> : INArray<T>
    {
        void Add(T item);
        void Insert(int index, T item);
        bool Remove(T item);
        void RemoveAt(int index);
        void Clear();
        int IndexOf(T item);
        bool Contains(T item);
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
        public void Reset() => enumerator = source.GetEnumerator();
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
        public void AddRange(IEnumerable<T> range) => items.AddRange(range);
        public void Insert(int index, T item) => items.Insert(index, item);
        public bool Remove(T item) => items.Remove(item);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public void Clear() => items.Clear();
        public int IndexOf(T item) => items.IndexOf(item);
        public bool Contains(T item) => items.Contains(item);
        public T[] ToArray() => items.ToArray();
        public INIterator<T> GetIterator() => new NIterator<T>(items);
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
            public void Reset() => enumerator.Reset();
        }
    }
}
