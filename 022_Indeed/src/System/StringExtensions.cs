using System.IO;
using System.Text;

namespace System
{
   public static class StringExtensions
   {
      /// <summary>
      /// Whitespace-only strings also count as empty here, unlike String.IsNullOrEmpty.
      /// </summary>
      public static bool IsNullOrEmpty(this string s)
      {
         return String.IsNullOrWhiteSpace(s);
      }

      /// <summary>
      /// Whether value occurs in s, compared as comparisonType says (case ignored or not).
      /// </summary>
      public static bool Contains(this string s, string value, StringComparison comparisonType)
      {
         return s.IndexOf(value, comparisonType) >= 0;
      }

      /// <summary>
      /// Empty pieces are dropped: "a,,b" with "," gives ["a","b"].
      /// </summary>
      public static string[] Split(this string s, string separator)
      {
         return s.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
      }

      /// <summary>
      /// Encodes as UTF-8; the caller owns and disposes the stream.
      /// </summary>
      public static Stream ToStream(this string s)
      {
         return new MemoryStream(Encoding.UTF8.GetBytes(s));
      }
   }
}
