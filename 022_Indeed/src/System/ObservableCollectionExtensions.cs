/*
 * Bulk and dispatcher-routed helpers for ObservableCollection. AddRange, RemoveRange and
 * InsertRange change the collection one item at a time on the calling thread, so bound views get
 * one notification per item. Replace and SafeAdd go through DispatcherHelper.SafeDispatch instead.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Indeed.Utils;

namespace System
{
    public static class ObservableCollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> range)
        {
            foreach (T element in range)
            {
                collection.Add(element);
            }
        }

        public static void RemoveRange<T>(this ObservableCollection<T> collection, IEnumerable<T> range)
        {
            foreach(T element in range)
            {
                // Removes only the first equal occurrence for each element of range, and absent
                // elements are skipped.
                if (collection.Contains(element)) collection.Remove(element);
            }
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerable)
        {
            var result = new ObservableCollection<T>();
            result.AddRange(enumerable);
            return result;
        }

        /// <summary>
        /// Runs through the dispatcher, so the swap may finish after this method returns; if oldItem
        /// is absent nothing changes.
        /// </summary>
        public static void Replace<T>(this ObservableCollection<T> collection, T oldItem, T newItem)
        {
            DispatcherHelper.SafeDispatch(() =>
                                              {
                                                  int index = collection.IndexOf(oldItem);
                                                  if (index != -1)
                                                  {
                                                      // RemoveAt followed by Insert raises two
                                                      // notifications, a removal and an addition, instead
                                                      // of a single replacement.
                                                      collection.RemoveAt(index);
                                                      collection.Insert(index,newItem);
                                                  }
                                              });
        }

        public static void InsertRange<T>(this ObservableCollection<T> collection, IEnumerable<T> range, int index = 0)
        {
            // Inserting in reverse at one index keeps range's order: [a, b, c] at index 1 of [x,
            // y] inserts c, then b, then a, giving [x, a, b, c, y].
            foreach(var item in range.Reverse())
            {
                collection.Insert(index, item);
            }
        }

        public static void SafeAdd<T>(this ObservableCollection<T> collection, T item)
        {
            DispatcherHelper.SafeDispatch(() => collection.Add(item));
        }
    }
}
