/*
 * Keeps key-value pairs in insertion order by pairing a list, which holds order and positions,
 * with a hash dictionary, which answers lookups by key. Every change goes through both stores so
 * they hold the same pairs. Reads by key use the dictionary, while positional reads, enumeration
 * and IndexOf use the list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.Web.Collections.Generic
{
    /// <summary>
    /// A dictionary that keeps its entries in insertion order and reaches them by position too.
    /// </summary>
    public interface IOrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        int IndexOf(TKey key);

        KeyValuePair<TKey, TValue> GetItem(int index);

        void Insert(int index, TKey key, TValue value);
    }

    public class OrderedDictionary<TKey, TValue> : IOrderedDictionary<TKey, TValue>
    {
        private readonly List<KeyValuePair<TKey, TValue>> items = new List<KeyValuePair<TKey, TValue>>();
        private readonly Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            get => dictionary[key];
            set
            {
                // Replacing an existing key keeps its position, while an unknown key goes through
                // Add and lands at the end.
                var index = IndexOf(key);
                if (index < 0)
                {
                    Add(key, value);
                    return;
                }

                items[index] = new KeyValuePair<TKey, TValue>(key, value);
                dictionary[key] = value;
            }
        }

        /// <summary>
        /// Keys and Values build fresh lists in list order on each call, so changing them does not
        /// touch the dictionary.
        /// </summary>
        public ICollection<TKey> Keys => items.Select(i => i.Key).ToList();

        public ICollection<TValue> Values => items.Select(i => i.Value).ToList();

        public int Count => items.Count;

        public bool IsReadOnly => false;

        public void Add(TKey key, TValue value)
        {
            // The dictionary add comes first, so a duplicate key throws before the list gains an
            // entry.
            dictionary.Add(key, value);
            items.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        public void Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);

        public void Clear()
        {
            dictionary.Clear();
            items.Clear();
        }

        /// <summary>
        /// Matches both key and value, comparing the value with its type's default equality.
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item) => ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Contains(item);

        public bool ContainsKey(TKey key) => dictionary.ContainsKey(key);

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);

        public bool Remove(TKey key)
        {
            var index = IndexOf(key);
            if (index < 0)
            {
                return false;
            }

            items.RemoveAt(index);
            return dictionary.Remove(key);
        }

        public bool Remove(KeyValuePair<TKey, TValue> item) => Contains(item) && Remove(item.Key);

        public bool TryGetValue(TKey key, out TValue value) => dictionary.TryGetValue(key, out value);

        /// <summary>
        /// -1 when the key is not there.
        /// </summary>
        public int IndexOf(TKey key)
        {
            var comparer = EqualityComparer<TKey>.Default;
            // A linear scan of the list, so indexer writes and removals cost time proportional to
            // Count.
            return items.FindIndex(i => comparer.Equals(i.Key, key));
        }

        public KeyValuePair<TKey, TValue> GetItem(int index) => items[index];

        public void Insert(int index, TKey key, TValue value)
        {
            // As in Add, a key already present throws before the list changes.
            dictionary.Add(key, value);
            items.Insert(index, new KeyValuePair<TKey, TValue>(key, value));
        }

        /// <summary>
        /// Reorders the entries by value, with the default comparer of the value type.
        /// </summary>
        public void SortValues()
        {
            // OrderBy is stable, so equal values keep their relative order, and the dictionary
            // needs no change because only positions move.
            var sorted = items.OrderBy(i => i.Value).ToList();
            items.Clear();
            items.AddRange(sorted);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
