/*
 * Lists five cache policy values, from None through the grouped and ignore variants.
 */
namespace Indeed.DataStorage
{
   public enum CachePolicy
   {
      None,
      Cache,
      GroupedCache,
      IgnoreCache,
      IgnoreGroupedCache
   }
}
