/*
 * Adds RemoveSafe, which removes a key only when the dictionary contains it, so a missing key does
 * nothing.
 */
using System.Collections.Generic;

namespace System.Collections.Generic
{
   public static class DictionaryExtensions
   {
      public static void RemoveSafe<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
      {
         if (dictionary.ContainsKey(key))
            dictionary.Remove(key);
      }
   }
}
