/*
 * Holds a generic lookup result pairing a value with an expiry flag, plus DateTime.MaxValue as the
 * no-absolute-expiration marker.
 */
using System;

namespace Indeed.DataStorage
{
   public sealed class Cache
   {
      public class CacheResult<T>
      {
         public bool IsExpired { get; set; }
         public T Value { get; set; }
      }

      public static readonly DateTime NoAbsoluteExpiration = DateTime.MaxValue;
   }
}
