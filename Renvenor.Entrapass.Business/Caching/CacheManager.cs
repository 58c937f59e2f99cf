using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Business.Caching
{
    /// <summary>
    /// The client's cache of loaded server objects, by type: the screens drop a type's entries when
    /// they know the server's copy changed, and the whole cache when the session changes. Nothing
    /// in the client puts entries in it yet, so every read goes to the server.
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

        public static void Release()
        {
            lock (entries)
            {
                entries.Clear();
            }
        }
    }
}
