/*
 * Keeps IDataStorage values in one static dictionary, so every instance reads and writes the same
 * entries. Entries last until Remove, RemoveGroup, Clear or process exit, because Dispose does
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;

namespace Indeed.DataStorage
{
    public sealed class MemoryStorage : IDataStorage
    {
        private static readonly IDictionary<string, object> storage = new Dictionary<string, object>();
        bool IDataStorage.SaveOnAccess
        {
            get { return true; }
        }

        void IDataStorage.Backup(string key, object value)
        {
            // Backing up null deletes the key rather than storing null, so Contains then reports
            // false.
            if(value!=null)
                storage[key] = value;
            else
                storage.Remove(key);
        }

        T IDataStorage.Restore<T>(string key)
        {
            // A missing key yields default(T); a stored value of another type throws
            // InvalidCastException.
            return storage.ContainsKey(key)? (T)storage[key] :default(T);
        }

        void IDataStorage.Remove(string key)
        {
            if (storage.ContainsKey(key)) storage.Remove(key);
        }

        /// <summary>
        /// Drops every key starting with groupName plus an underscore, so group "job" removes
        /// "job_1" but not "jobs"; ToList copies the matches first, because removing while
        /// enumerating the dictionary would throw.
        /// </summary>
        void IDataStorage.RemoveGroup(string groupName)
        {
            (from kvp in storage where kvp.Key.StartsWith(groupName + "_") select kvp).ToList().ForEach(
                kvp => storage.Remove(kvp.Key));
        }

        void IDataStorage.Clear()
        {
            storage.Clear();
        }

        bool IDataStorage.Contains(string key)
        {
            return storage.ContainsKey(key);
        }

        void System.IDisposable.Dispose()
        {
        }
    }
}
