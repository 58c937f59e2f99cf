/*
 * Extensions that wrap observables as IAsyncData and add storage-backed caching. Cache either
 * returns a stored, unexpired value at once or clears entries according to the policy. Otherwise
 * it returns the source, which records each emitted value with its expiration. Backup records
 * emitted values without any cache check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Indeed;
using Indeed.DataStorage;

namespace System.Reactive.Linq
{
    public static class AsyncDataExtensions
    {
        public static IAsyncData<T> AsAsyncData<T>(this IObservable<T> observable)
        {
            // Null stays null, an IAsyncData is returned as it is, and any other observable is
            // wrapped in AsyncDataBuilder.
            return observable == null ? null : observable as IAsyncData<T>
                ?? new AsyncDataBuilder<T>(observable);
        }

        public static IAsyncData<T> GroupedCache<T>(this IAsyncData<T> observable, string groupName, string key, CachePolicy policy)
        {
            // Group "jobs" and key "42" give the key "jobs_42".
            return observable.Cache(string.Format("{0}_{1}", groupName, key), policy);
        }

        public static IAsyncData<T> Cache<T>(this IAsyncData<T> observable, string key, CachePolicy policy)
        {
            return observable.Cache(key, expiration: default(DateTime?), storageType: DataStorageType.Temporary, policy: policy);
        }

        public static IAsyncData<T> Cache<T>(this IAsyncData<T> observable, string key, DateTime? expiration = null, DataStorageType storageType = DataStorageType.Temporary, CachePolicy policy = CachePolicy.Cache)
        {
            // Locks on the key string object. The lock covers only choosing and building the
            // observable, not its later emissions.
            lock (key)
            {
                var storage = DataStorageRepository.Instance.Resolve(storageType);

                if (storage.Contains(key))
                {
                    // GroupedCache reads the same way as Cache. An expired entry, which
                    // RestoreFromCache has already removed, falls through to the source.
                    if (policy == CachePolicy.Cache || policy == CachePolicy.GroupedCache)
                    {
                        var result = storage.RestoreFromCache<T>(key);

                        if (!result.IsExpired)
                        {
                            Debug.WriteLine("Getting " + key + " from cache");
                            return Observable.Return(result.Value).Busy(true).AsAsyncData();
                        }
                    }
                    else if (policy == CachePolicy.IgnoreCache)
                    {
                        storage.Remove(key);
                    }
                    else if (policy == CachePolicy.IgnoreGroupedCache)
                    {
                        // The group is the text before the first underscore, so "jobs_42" removes
                        // group "jobs"; a group name that itself contains an underscore is cut
                        // short.
                        storage.RemoveGroup(key.Split('_')[0]);
                    }
                }

                if (policy == CachePolicy.IgnoreCache || policy == CachePolicy.IgnoreGroupedCache)
                    Debug.WriteLine("Ignoring cache for " + key);
                else
                    Debug.WriteLine(key + "'s not in cache");

                // Nothing is stored until the returned observable is subscribed and emits.
                return observable.Do(o => storage.Backup(key, o, expiration)).AsAsyncData();
            }
        }

        public static IAsyncData<T> Backup<T>(this IAsyncData<T> observable, string key, DataStorageType storageType = DataStorageType.Temporary)
        {
            // Storage is resolved for each emitted value, and the storage's own two-argument
            // Backup writes no expiration entry.
            return observable.Do(o => DataStorageRepository.Instance.Resolve(storageType).Backup(key, o)).AsAsyncData();
        }
    }
}
