/*
 * Counts the items of a non-generic IEnumerable by casting them to object and using LINQ's Count.
 */
using System.Collections;
using System.Linq;

namespace Renvenor.Entrapass.Views.Converters
{
    public static class IEnumerableExetensions
    {
        public static int Count(this IEnumerable iEnumerable)
        {
            return Enumerable.Count(iEnumerable.Cast<object>());
        }
    }
}
