/*
 * Tests the IDataStorage implementations. MemoryStorage and PermanentStorage must store an object
 * under a key, report it and return it, and storing null must act as removal. PermanentStorage
 * must return a shorter value written over a longer one intact. A MemoryStorage entry backed up
 * with an expiry must come back through RestoreFromCache flagged as expired, and be dropped, once
 * that time has passed. Keys carry a fresh GUID so repeated runs don't collide, and
 * PermanentStorage entries are removed in finally blocks because they outlive the test.
 */
using System;
using Indeed.DataStorage;
using Xunit;

namespace Renvenor.Tests.Indeed
{
    public class DataStorageTests
    {
        public class Badge
        {
            public int Id { get; set; }
            public string Holder { get; set; }
        }

        [Fact]
        public void MemoryAndPermanentStorageKeepAndReturnAnObject()
        {
            IDataStorage memory = new MemoryStorage();
            IDataStorage permanent = new PermanentStorage();
            var key = "tests/badge-" + Guid.NewGuid().ToString("N");
            try
            {
                // Both storages go through the same assertions, so any difference between them in
                // backing up, restoring or removing shows here.
                foreach (var storage in new[] { memory, permanent })
                {
                    storage.Backup(key, new Badge { Id = 7, Holder = "Ann Lee" });

                    Assert.True(storage.Contains(key));
                    var badge = storage.Restore<Badge>(key);
                    Assert.Equal(7, badge.Id);
                    Assert.Equal("Ann Lee", badge.Holder);

                    // Backing up null is expected to delete the key rather than store a null
                    // value, so Contains turns false and Restore returns null.
                    storage.Backup(key, null);
                    Assert.False(storage.Contains(key));
                    Assert.Null(storage.Restore<Badge>(key));
                }
            }
            finally
            {
                permanent.Remove(key);
            }
        }

        [Fact]
        public void PermanentStorageReturnsAShorterValueWrittenOverALongerOne()
        {
            IDataStorage storage = new PermanentStorage();
            var key = "tests_name-" + Guid.NewGuid().ToString("N");
            try
            {
                // The second write is shorter than the first, so any leftover characters of the
                // longer value would show up at the end of the restored string.
                storage.Backup(key, "a rather long holder name");
                storage.Backup(key, "Ann");

                Assert.Equal("Ann", storage.Restore<string>(key));
            }
            finally
            {
                storage.Remove(key);
            }
        }

        [Fact]
        public void ExpiredCacheEntryIsReportedAndRemoved()
        {
            IDataStorage storage = new MemoryStorage();
            var key = "cards_" + Guid.NewGuid().ToString("N");

            // An expiry five minutes ahead: the cached read must report IsExpired false and return
            // "fresh".
            storage.Backup(key, "fresh", DateTime.Now.AddMinutes(5));
            var fresh = storage.RestoreFromCache<string>(key);

            // An expiry five minutes in the past: the read must report IsExpired, return a null
            // Value and remove the entry, which Contains confirms afterwards.
            storage.Backup(key, "stale", DateTime.Now.AddMinutes(-5));
            var stale = storage.RestoreFromCache<string>(key);

            Assert.False(fresh.IsExpired);
            Assert.Equal("fresh", fresh.Value);
            Assert.True(stale.IsExpired);
            Assert.Null(stale.Value);
            Assert.False(storage.Contains(key));
        }
    }
}
