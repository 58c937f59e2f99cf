using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renvenor
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>
        /// Whether the sequence holds an item; a null sequence throws.
        /// </summary>
        public static bool Any(IEnumerable source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            return source.GetEnumerator().MoveNext();
        }

        public static IEnumerable<T> OrEmptyIfNull<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Null and empty texts are left out, so no doubled commas appear.
        /// </summary>
        public static string JoinWithComma(this IEnumerable<string> source)
        {
            return string.Join(", ", source.Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
