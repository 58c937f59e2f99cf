/*
 * Adds items to any ICollection one Add at a time, in the order the range enumerates them.
 */
using System.Collections.Generic;

namespace System.Collections.Generic
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                collection.Add(item);
            }
        }
    }
}
