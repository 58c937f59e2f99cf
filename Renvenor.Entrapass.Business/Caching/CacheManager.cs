using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.Business.Caching
{
    /// <summary>
    /// The client's cache of loaded server objects, by type: the screens drop a type's entries when
    /// they know the server's copy changed, and the whole cache when the session changes. The cached
    /// queries (GetCachedCardQuery) read their entries here and put what they load.
    /// </summary>
    public static class CacheManager
    {
        private static readonly Dictionary<Type, List<object>> entries = new Dictionary<Type, List<object>>();

        public static void RemoveAllOfType<T>()
        {
            lock (entries)
            {
                entries.Remove(typeof(T));
            }
        }

        public static T Find<T>(Func<T, bool> match) where T : class
        {
            lock (entries)
            {
                List<object> ofType;
                return entries.TryGetValue(typeof(T), out ofType) ? ofType.OfType<T>().FirstOrDefault(match) : null;
            }
        }

        public static void Add<T>(T entry)
        {
            lock (entries)
            {
                List<object> ofType;
                if (!entries.TryGetValue(typeof(T), out ofType))
                {
                    entries[typeof(T)] = ofType = new List<object>();
                }

                ofType.Add(entry);
            }
        }

        public static void Release()
        {
            lock (entries)
            {
                entries.Clear();
            }
        }
    }
}
