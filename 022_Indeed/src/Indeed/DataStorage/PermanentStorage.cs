/*
 * Persists values as files in the assembly's isolated user store, one file per key. The file name
 * is the key with every slash replaced by an underscore, so key "a/b" becomes file "a_b". Each
 * operation opens and disposes its own store handle, so no state is held between calls and Dispose
 * has nothing to release. Values are written with ToByteArray and read back with FromByteArray<T>.
 * All operations except RemoveGroup swallow storage errors, and the reads then return default(T)
 * or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;

namespace Indeed.DataStorage
{
   public sealed class PermanentStorage : IDataStorage
   {
      bool IDataStorage.SaveOnAccess
      {
         get { return false; }
      }

      void IDataStorage.Backup(string key, object value)
      {
         // A null value deletes the key instead of writing, so a later Restore returns default(T).
         if (value == null)
         {
            ((IDataStorage)this).Remove(key);
            return;
         }

         try
         {
            using (var userStore = IsolatedStorageFile.GetUserStoreForAssembly())
            {
               // FileMode.Create truncates an existing file, so each Backup replaces the previous
               // value for that key.
               using (var isoStream = userStore.OpenFile(key.Replace("/", "_"), FileMode.Create))
               {
                  var buffer = value.ToByteArray();
                  isoStream.Write(buffer, 0, buffer.Length);
               }
            }
         }
         catch
         {
            ;
         }
      }

      T IDataStorage.Restore<T>(string key)
      {
         try
         {
            using (var userStore = IsolatedStorageFile.GetUserStoreForAssembly())
            {
               if (userStore.FileExists(key.Replace("/", "_")))
               {
                  using (var isoStream = userStore.OpenFile(key.Replace("/", "_"), FileMode.Open))
                  {
                     var buffer = new byte[isoStream.Length];
                     isoStream.Read(buffer, 0, buffer.Length);
                     return buffer.FromByteArray<T>();
                  }
               }
               // A missing key and a failed read both yield default(T), so callers cannot tell
               // them apart.
               return default(T);
            }
         }
         catch
         {
            return default(T);
         }
      }

      void IDataStorage.Remove(string key)
      {
         try
         {
            using (var userStore = IsolatedStorageFile.GetUserStoreForAssembly())
            {
               if (userStore.FileExists(key.Replace("/", "_")))
                  userStore.DeleteFile(key.Replace("/", "_"));
            }
         }
         catch
         {
            ;
         }
      }

	  void IDataStorage.RemoveGroup(string groupName)
	  {
		 using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
        {
            // Matches names starting with groupName + "_", so "a/b" saved under group "a" is removed.
            // This method has no try/catch, so storage errors reach the caller.
            var list = store.GetFileNames().Where(f => f.StartsWith(groupName + "_")).ToList();
            list.ForEach(s => store.DeleteFile(s));
        }
	  }

      void IDataStorage.Clear()
      {
         try
         {
            using (var userStore = IsolatedStorageFile.GetUserStoreForAssembly())
            {
               // Removing the store deletes the whole isolated store of the assembly, not just the
               // files written through this class.
               userStore.Remove();
            }
         }
         catch
         {
            ;
         }
      }

      bool IDataStorage.Contains(string key)
      {
         try
         {
            using (var userStore = IsolatedStorageFile.GetUserStoreForAssembly())
            {
               return userStore.FileExists(key.Replace("/", "_"));
            }
         }
         catch
         {
            return false;
         }
      }

      void IDisposable.Dispose()
      {
      }
   }
}
