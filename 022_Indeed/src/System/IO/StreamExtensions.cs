/*
 * Reads the stream's whole length into a buffer and deserializes it with FromByteArray<T>. The
 * stream is disposed afterwards and cannot be reused.
 */
using System.Windows.Controls;

namespace System.IO
{
   public static class StreamExtensions
   {
      public static T As<T>(this Stream stream)
      {
         using (stream)
         {
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            return buffer.FromByteArray<T>();
         }
      }
   }
}
