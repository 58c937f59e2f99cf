/*
 * Lists storage kinds with None numbered 1, so Local, Temporary and Permanent are 2, 3 and 4, and
 * the default value 0 names no member.
 */
namespace Indeed.DataStorage
{
   public enum DataStorageType
   {
      None = 1,
      Local,
      Temporary,
      Permanent
   }
}
