/*
 * Stores values with a companion expiration entry kept under the key plus a suffix.
 * RestoreFromCache reads both entries, treats an expired or default value as a miss, and removes
 * both entries in that case.
 */
using System;

namespace Indeed.DataStorage
{
    public static class DataStorageExtensions
    {
        private const string ExpirationSuffix = "___Expiration___";

        public static void Backup(this IDataStorage storage, string key, object value, System.Nullable<System.DateTime> expiration = default(System.Nullable<System.DateTime>))
        {
            storage.Backup(key, value);
            // With no expiration given, the companion entry holds Cache.NoAbsoluteExpiration.
            storage.Backup(key + ExpirationSuffix, expiration ?? Cache.NoAbsoluteExpiration);
        }

        public static Cache.CacheResult<T> RestoreFromCache<T>(this IDataStorage storage, string key)
        {
            if (storage.Contains(key))
            {
                var expiration = storage.Restore<System.DateTime>(key + ExpirationSuffix);

                // An entry counts as expired once the local time reaches the stored time; one
                // stored for 10:00 is already expired at 10:00.
                var isExpired = DateTime.Now >= expiration;
                var outcome = default(T);

                if (isExpired)
                {
                    storage.Remove(key + ExpirationSuffix);
                    storage.Remove(key);
                }
                else
                {
                    outcome = storage.Restore<T>(key);

                    // A restored default value counts as a miss, so a cached null, 0 or false is
                    // removed and reported as expired.
                    if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(outcome, default(T)))
                    {
                        storage.Remove(key + ExpirationSuffix);
                        storage.Remove(key);
                        isExpired = true;
                    }
                }


                return new Cache.CacheResult<T>
                {
                    IsExpired = isExpired,
                    Value = outcome
                };
            }

            // When the key is absent, the result is reported as expired and Value stays
            // default(T).
            return new Cache.CacheResult<T> { IsExpired = true };
        }
    }
}
