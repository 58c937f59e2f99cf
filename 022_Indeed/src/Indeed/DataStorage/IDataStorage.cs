/*
 * Disposable key-value storage contract with save, restore, remove, clear, membership test and
 * group removal, plus a SaveOnAccess flag that implementations report.
 */
using System;

namespace Indeed.DataStorage
{
   public interface IDataStorage : IDisposable
   {
      bool SaveOnAccess { get; }
      void Backup(string key, object value);
      T Restore<T>(string key);

      void Remove(string key);
      void Clear();
      bool Contains(string key);
	  void RemoveGroup(string groupName);
   }
}
